// Stand-in for the native engine's simple area (an area with one boundary).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ISimpleArea
  {
    private SimpleAreaState S { get { return (SimpleAreaState)Native.Target(data); } }

    /// <summary>
    /// A new curve: the boundary's copy.
    /// </summary>
    public ICurve* getBoundaryAsCurve() { return Native.Create<ICurve>(S.BoundaryCurve()); }
  }

  internal abstract class SimpleAreaState : AreaState
  {
    /// <summary>
    /// The boundary as points, arcs stroked, in its own direction.
    /// </summary>
    internal abstract List<double[]> Ring();

    internal abstract void ReverseRing();

    internal virtual void RemoveRingDuplicates(bool checkZ)
    {
    }

    /// <summary>
    /// A new curve state equal to the boundary.
    /// </summary>
    internal abstract CurveState BoundaryCurve();

    internal override IEnumerable<SimpleAreaState> Boundaries()
    {
      yield return this;
    }

    internal override double Area()
    {
      return Math.Abs(SignedArea(Ring()));
    }
  }
}
