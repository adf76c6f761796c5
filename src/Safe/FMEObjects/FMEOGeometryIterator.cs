/*
 * Steps over the parts of a native geometry. GetPart wraps each part without ownership, so
 * disposing that wrapper does not destroy the native part. DestroyNative always destroys the
 * native iterator itself.
 */
namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOGeometryIterator
  {
  public bool Next()
    {
    return fmeGeometryIterator_->next();
    }

  public void Reset()
    {
    fmeGeometryIterator_->reset();
    }

  public IFMEOGeometry GetPart()
    {
    return FMEOGeometryTools.Wrap(dotNetSession_, fmeGeometryIterator_->getPart(), false);
    }

  private void DestroyNative()
    {
    Native.Destroy(fmeGeometryIterator_);
    fmeGeometryIterator_ = null;
    }
  }
}
