// Stand-in for the native engine's point.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IPoint
  {
    private PointState S { get { return (PointState)Native.Target(data); } }
  }

  internal sealed class PointState : GeometryState
  {
    public double[] P = new double[3];

    internal override int GeometryClass { get { return 11; } }
    internal override int ClassicType { get { return 1; } }

    internal override IEnumerable<double[]> OwnCoords()
    {
      yield return P;
    }
  }
}
