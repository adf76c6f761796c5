// Stand-in for the native engine's multi-area (a collection of areas only).
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiArea
  {
    private MultiAreaState S { get { return (MultiAreaState)Native.Target(data); } }

    public int noOfParts() { return S.Parts.Count; }
    public bool appendPart(IArea* part) { return Parts.Add(S.Parts, Native.State<GeometryState>(part), "A multi-area"); }
    public IArea* getPartAt(uint index) { return (IArea*)Parts.At(S.Parts, index); }
    public IArea* removeLastPart() { return (IArea*)Parts.RemoveLast(S.Parts); }
    public IAreaIterator* getIterator() { return Native.Create<IAreaIterator>(new GeometryIteratorState(S.Parts)); }
    public bool isPlanar(double tolerance, out bool planar) { return Planes.IsPlanar(S, tolerance, out planar); }
    public bool isInPlane(double tolerance, double[] normal, double d) { return Planes.IsInPlane(S, tolerance, normal, d); }
    public double calculateD(double tolerance, double[] normal) { return Planes.CalculateD(S, normal); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMultiArea* createMultiArea() { return Native.Create<IMultiArea>(new MultiAreaState()); }

    public IMultiArea* createMultiAreaFromAggregate(IAggregate* aggregate)
    {
      MultiAreaState multi = new MultiAreaState();
      return Parts.From(aggregate, multi.Parts, "A multi-area") ? Native.Create<IMultiArea>(multi) : null;
    }
  }

  internal sealed class MultiAreaState : GeometryState
  {
    public List<AreaState> Parts = new List<AreaState>();

    internal override int GeometryClass { get { return 15; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }
  }
}
