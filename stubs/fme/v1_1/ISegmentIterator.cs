// Stand-in for the native engine's segment iterator: a position among a path's parts.

namespace fme.v1_1
{
  internal unsafe partial struct ISegmentIterator
  {
    private GeometryIteratorState S { get { return (GeometryIteratorState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ISegment* getPart() { return (ISegment*)S.Part(); }
  }
}
