/*
 * Forwards workspace queries and runs to a native workspace runner. Any native call that reports
 * failure becomes a thrown session error through Check. The string getters treat a null native
 * result as failure through Checked. DestroyNative frees the native runner only when this wrapper
 * owns it. In every case it unregisters the runner from the session and clears the pointer.
 */
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOWorkspaceRunner
  {
  private void Check(bool succeeded)
    {
    if (!succeeded)
      {
      // Throws whatever the session's NativeError builds, so callers see the native failure as an
      // exception and not as a false return.
      throw dotNetSession_.NativeError();
      }
    }

  private string Checked(string value)
    {
    // A null string from native code raises the session error; an empty string is returned as is.
    Check(value != null);
    return value;
    }

  public bool PromptRunWithParentHandle(string workspace, IntPtr parentHandle)
    {
    bool cancelled;
    // The out flag reports whether the prompt was cancelled, and it is returned only after Check
    // accepts the call.
    Check(fmeWorkspaceRunner_->promptRunWithParentHandle(workspace, out cancelled));
    return cancelled;
    }

  public bool RunWithParentHandle(string workspace, IntPtr parentHandle)
    {
    // Runs the workspace with null parameters and null directives, through the same path as
    // RunWithParameters.
    return RunWithParametersAndDirectives(workspace, null, null);
    }

  public bool RunWithParameters(string workspace, StringCollection parameters)
    {
    return RunWithParametersAndDirectives(workspace, parameters, null);
    }

  public bool RunWithParametersAndDirectives(string workspace, StringCollection parameters, StringCollection directives)
    {
    Check(fmeWorkspaceRunner_->runWithParametersAndDirectives(workspace, parameters, directives));
    // The result is always true, because a failed run throws from Check instead of returning
    // false.
    return true;
    }

  public void GetPublishedParamNames(string workspace, StringCollection paramNames)
    {
    Check(fmeWorkspaceRunner_->getPublishedParamNames(workspace, paramNames));
    }

  public bool GetParamOptional(string workspace, string paramName)
    {
    bool optional;
    Check(fmeWorkspaceRunner_->getParamOptional(workspace, paramName, out optional));
    return optional;
    }

  public string GetParamType(string workspace, string paramName)
    {
    return Checked(fmeWorkspaceRunner_->getParamType(workspace, paramName));
    }

  public string GetParamValues(string workspace, string paramName)
    {
    return Checked(fmeWorkspaceRunner_->getParamValues(workspace, paramName));
    }

  public string GetParamLabel(string workspace, string paramName)
    {
    return Checked(fmeWorkspaceRunner_->getParamLabel(workspace, paramName));
    }

  public string GetParamDefaultValue(string workspace, string paramName)
    {
    return Checked(fmeWorkspaceRunner_->getParamDefaultValue(workspace, paramName));
    }

  private void DestroyNative()
    {
    // Only an owning wrapper destroys the native runner; a non-owning one leaves it alive.
    if (ownsNative_)
      {
      Native.Destroy(fmeWorkspaceRunner_);
      }
    // Unregistering from the session happens whether or not the native object was destroyed.
    dotNetSession_.RemoveWorkspaceRunnerRef(this);
    fmeWorkspaceRunner_ = null;
    }
  }
}
