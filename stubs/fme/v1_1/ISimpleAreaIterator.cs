// Stand-in for the native engine's simple area iterator.

namespace fme.v1_1
{
  internal unsafe partial struct ISimpleAreaIterator
  {
    private GeometryIteratorState S { get { return (GeometryIteratorState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ISimpleArea* getPart() { return (ISimpleArea*)S.Part(); }
  }
}
