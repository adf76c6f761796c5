using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOWorkspaceRunner
  {
  public bool PromptRunWithParentHandle(string workspace, IntPtr parentHandle) { throw new NotImplementedException(); }
  public bool RunWithParentHandle(string workspace, IntPtr parentHandle) { throw new NotImplementedException(); }
  public bool RunWithParameters(string workspace, StringCollection parameters) { throw new NotImplementedException(); }
  public bool RunWithParametersAndDirectives(string workspace, StringCollection parameters, StringCollection directives) { throw new NotImplementedException(); }
  public void GetPublishedParamNames(string workspace, StringCollection paramNames) { throw new NotImplementedException(); }
  public bool GetParamOptional(string workspace, string paramName) { throw new NotImplementedException(); }
  public string GetParamType(string workspace, string paramName) { throw new NotImplementedException(); }
  public string GetParamValues(string workspace, string paramName) { throw new NotImplementedException(); }
  public string GetParamLabel(string workspace, string paramName) { throw new NotImplementedException(); }
  public string GetParamDefaultValue(string workspace, string paramName) { throw new NotImplementedException(); }

  private void DestroyNative()
    {
    if (ownsNative_)
      {
      Native.Destroy(fmeWorkspaceRunner_);
      }
    dotNetSession_.RemoveWorkspaceRunnerRef(this);
    fmeWorkspaceRunner_ = null;
    }
  }
}
