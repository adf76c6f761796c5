// Stand-in for the native engine's curve iterator.

namespace fme.v1_1
{
  internal unsafe partial struct ICurveIterator
  {
    private GeometryIteratorState S { get { return (GeometryIteratorState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ICurve* getPart() { return (ICurve*)S.Part(); }
  }
}
