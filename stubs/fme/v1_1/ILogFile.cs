// Stand-in for the native engine's log file.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ILogFile
  {
    private LogFileState S { get { return (LogFileState)Native.Target(data); } }
  }

  internal sealed class LogFileState : NativeState
  {
  }
}
