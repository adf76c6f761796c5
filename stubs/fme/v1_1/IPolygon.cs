// Stand-in for the native engine's polygon.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IPolygon
  {
    private PolygonState S { get { return (PolygonState)Native.Target(data); } }
  }

  internal sealed class PolygonState : SimpleAreaState
  {
    public CurveState Boundary;

    internal override int GeometryClass { get { return 5; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Boundary == null ? Enumerable.Empty<GeometryState>() : new GeometryState[] { Boundary };
    }

    internal override double Area()
    {
      return Boundary == null ? 0 : Math.Abs(SignedArea(Boundary.Stroke()));
    }
  }
}
