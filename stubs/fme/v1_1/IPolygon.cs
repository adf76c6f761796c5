// Stand-in for the native engine's polygon: an area bounded by one closed curve.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IPolygon
  {
    private PolygonState S { get { return (PolygonState)Native.Target(data); } }

    public bool setBoundary(ICurve* boundary)
    {
      PolygonState made = PolygonState.Of(Native.State<CurveState>(boundary));
      if (made != null)
        S.Boundary = made.Boundary;
      return made != null;
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IPolygon* createPolygonByCurve(ICurve* boundary)
    {
      return Native.Create<IPolygon>(PolygonState.Of(Native.State<CurveState>(boundary)));
    }

    /// <summary>
    /// An ellipse when the curve is a closed arc, else a polygon.
    /// </summary>
    public ISimpleArea* createSimpleAreaByCurve(ICurve* boundary)
    {
      ArcState arc = Native.State<CurveState>(boundary) as ArcState;
      if (arc != null && Math.Abs(arc.SweepAngle) >= 360)
        return Native.Create<ISimpleArea>(EllipseState.Of(arc));
      return Native.Create<ISimpleArea>(PolygonState.Of(Native.State<CurveState>(boundary)));
    }
  }

  internal sealed class PolygonState : SimpleAreaState
  {
    public CurveState Boundary;

    internal override int GeometryClass { get { return 5; } }

    /// <summary>
    /// A polygon that keeps the curve given; null, with the message left, when the curve is not
    /// closed.
    /// </summary>
    internal static PolygonState Of(CurveState boundary)
    {
      List<double[]> points = boundary.Stroke();
      if (points.Count < 3 || !Same(points[0], points[points.Count - 1], false))
      {
        Native.Fail("An area boundary must be a closed curve of three points or more");
        return null;
      }
      return new PolygonState { Boundary = boundary };
    }

    internal override IEnumerable<GeometryState> Children()
    {
      return Boundary == null ? Enumerable.Empty<GeometryState>() : new GeometryState[] { Boundary };
    }

    internal override List<double[]> Ring()
    {
      return Boundary.Stroke();
    }

    internal override void ReverseRing()
    {
      Boundary.Reverse();
    }

    internal override void RemoveRingDuplicates(bool checkZ)
    {
      Boundary.RemoveDuplicates(checkZ);
    }

    internal override CurveState BoundaryCurve()
    {
      return Native.Copy(Boundary);
    }
  }
}
