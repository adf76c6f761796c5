// Stand-in for the native engine's multi-point (a collection of points only).
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiPoint
  {
    private MultiPointState S { get { return (MultiPointState)Native.Target(data); } }

    public int noOfParts() { return S.Parts.Count; }
    public bool appendPart(IPoint* part) { return Parts.Add(S.Parts, Native.State<GeometryState>(part), "A multi-point"); }
    public IPoint* getPartAt(uint index) { return (IPoint*)Parts.At(S.Parts, index); }
    public IPoint* removeLastPart() { return (IPoint*)Parts.RemoveLast(S.Parts); }
    public IPointIterator* getIterator() { return Native.Create<IPointIterator>(new GeometryIteratorState(S.Parts)); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMultiPoint* createMultiPoint() { return Native.Create<IMultiPoint>(new MultiPointState()); }

    public IMultiPoint* createMultiPointFromAggregate(IAggregate* aggregate)
    {
      MultiPointState multi = new MultiPointState();
      return Parts.From(aggregate, multi.Parts, "A multi-point") ? Native.Create<IMultiPoint>(multi) : null;
    }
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
