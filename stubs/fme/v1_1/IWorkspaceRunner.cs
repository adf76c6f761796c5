// Stand-in for the native engine's workspace runner.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IWorkspaceRunner
  {
    private WorkspaceRunnerState S { get { return (WorkspaceRunnerState)Native.Target(data); } }
  }

  internal sealed class WorkspaceRunnerState : NativeState
  {
  }
}
