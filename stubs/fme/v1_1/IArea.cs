// Stand-in for the native engine's area.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IArea
  {
    private AreaState S { get { return (AreaState)Native.Target(data); } }
  }

  internal abstract class AreaState : GeometryState
  {
    internal override int ClassicType { get { return 4; } }
  }
}
