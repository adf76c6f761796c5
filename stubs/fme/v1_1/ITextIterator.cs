// Stand-in for the native engine's text iterator.

namespace fme.v1_1
{
  internal unsafe partial struct ITextIterator
  {
    private GeometryIteratorState S { get { return (GeometryIteratorState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public IText* getPart() { return (IText*)S.Part(); }
  }
}
