// Stand-in for the native engine's simple solid iterator (the parts of a composite solid).
namespace fme.v1_1
{
  internal unsafe partial struct ISimpleSolidIterator
  {
    private PartsWalkState S { get { return (PartsWalkState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ISimpleSolid* getPart() { return Native.Create<ISimpleSolid>(S.Current()); }
  }
}
