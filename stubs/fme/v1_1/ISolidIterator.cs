// Stand-in for the native engine's solid iterator (the parts of a multi-solid).
namespace fme.v1_1
{
  internal unsafe partial struct ISolidIterator
  {
    private PartsWalkState S { get { return (PartsWalkState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ISolid* getPart() { return Native.Create<ISolid>(S.Current()); }
  }
}
