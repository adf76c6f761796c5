// Stand-in for the native engine's multi-curve (a collection of curves only).
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiCurve
  {
    private MultiCurveState S { get { return (MultiCurveState)Native.Target(data); } }

    public int noOfParts() { return S.Parts.Count; }
    public bool appendPart(ICurve* part) { return Parts.Add(S.Parts, Native.State<GeometryState>(part), "A multi-curve"); }
    public ICurve* getPartAt(uint index) { return (ICurve*)Parts.At(S.Parts, index); }
    public ICurve* removeLastPart() { return (ICurve*)Parts.RemoveLast(S.Parts); }
    public ICurveIterator* getIterator() { return Native.Create<ICurveIterator>(new GeometryIteratorState(S.Parts)); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMultiCurve* createMultiCurve() { return Native.Create<IMultiCurve>(new MultiCurveState()); }

    public IMultiCurve* createMultiCurveFromAggregate(IAggregate* aggregate)
    {
      MultiCurveState multi = new MultiCurveState();
      return Parts.From(aggregate, multi.Parts, "A multi-curve") ? Native.Create<IMultiCurve>(multi) : null;
    }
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
