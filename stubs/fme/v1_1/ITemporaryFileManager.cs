// Stand-in for the native engine's temporary file manager.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ITemporaryFileManager
  {
    private TemporaryFileManagerState S { get { return (TemporaryFileManagerState)Native.Target(data); } }
  }

  internal sealed class TemporaryFileManagerState : NativeState
  {
  }
}
