using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOGeometryIterator
  {
  public bool Next() { throw new NotImplementedException(); }
  public void Reset() { throw new NotImplementedException(); }
  public IFMEOGeometry GetPart() { throw new NotImplementedException(); }

  private void DestroyNative()
    {
    Native.Destroy(fmeGeometryIterator_);
    fmeGeometryIterator_ = null;
    }
  }
}
