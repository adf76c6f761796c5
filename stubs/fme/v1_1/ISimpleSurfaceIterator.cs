// Stand-in for the native engine's simple surface iterator (the simple surfaces of a composite surface, nested ones included).
namespace fme.v1_1
{
  internal unsafe partial struct ISimpleSurfaceIterator
  {
    private PartsWalkState S { get { return (PartsWalkState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ISimpleSurface* getPart() { return Native.Create<ISimpleSurface>(S.Current()); }
  }
}
