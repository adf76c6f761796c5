// Stand-in for the native engine's coordinate system manager.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ICoordSysManager
  {
    private CoordSysManagerState S { get { return (CoordSysManagerState)Native.Target(data); } }
  }

  internal sealed class CoordSysManagerState : NativeState
  {
  }
}
