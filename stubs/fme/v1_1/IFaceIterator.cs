// Stand-in for the native engine's face iterator: it walks the faces of a surface, handing out copies.
namespace fme.v1_1
{
  internal unsafe partial struct IFaceIterator
  {
    private PartsWalkState S { get { return (PartsWalkState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public IFace* getPart() { return Native.Create<IFace>(Native.Copy(S.Current())); }
  }
}
