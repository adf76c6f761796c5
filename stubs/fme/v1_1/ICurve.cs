// Stand-in for the native engine's curve.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ICurve
  {
    private CurveState S { get { return (CurveState)Native.Target(data); } }
  }

  internal abstract class CurveState : GeometryState
  {
    internal override int ClassicType { get { return 2; } }

    /// <summary>
    /// The curve as a sequence of points, arcs stroked.
    /// </summary>
    internal abstract List<double[]> Stroke();

    internal override IEnumerable<double[]> Outline()
    {
      return Stroke();
    }
  }
}
