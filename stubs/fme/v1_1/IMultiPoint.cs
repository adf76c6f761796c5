// Stand-in for the native engine's multi-point (a collection of points only).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiPoint
  {
    private MultiPointState S { get { return (MultiPointState)Native.Target(data); } }
  }

  internal sealed class MultiPointState : GeometryState
  {
    public List<PointState> Parts = new List<PointState>();

    internal override int GeometryClass { get { return 17; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }
  }
}
