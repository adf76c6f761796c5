// Stand-in for the native engine's multi-curve (a collection of curves only).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiCurve
  {
    private MultiCurveState S { get { return (MultiCurveState)Native.Target(data); } }
  }

  internal sealed class MultiCurveState : GeometryState
  {
    public List<CurveState> Parts = new List<CurveState>();

    internal override int GeometryClass { get { return 16; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }
  }
}
