/*
 * Steps over faces at the native level: Next advances, Reset rewinds, and GetPart returns the
 * current face in a new wrapper that owns it. ReleaseNative always destroys the native iterator.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOFaceIterator
    {
        public bool Next()
        {
            return fmeFaceIterator_->next();
        }

        public void Reset()
        {
            fmeFaceIterator_->reset();
        }

        public IFMEOFace GetPart()
        {
            return (IFMEOFace)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeFaceIterator_->getPart(),
                                                     true);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeFaceIterator_);
            fmeFaceIterator_ = null;
        }
    }
}
