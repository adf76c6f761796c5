// Stand-in for the native engine's point iterator.

namespace fme.v1_1
{
  internal unsafe partial struct IPointIterator
  {
    private GeometryIteratorState S { get { return (GeometryIteratorState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public IPoint* getPart() { return (IPoint*)S.Part(); }
  }
}
