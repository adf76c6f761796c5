/*
 * Wraps a native simple-surface iterator. Next and Reset forward to the native cursor. GetPart
 * casts the current part to a generic geometry pointer and wraps it as an IFMEOSimpleSurface.
 * ReleaseNative destroys the native iterator.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOSimpleSurfaceIterator
    {
        public bool Next()
        {
            return fmeSimpleSurfaceIterator_->next();
        }

        public void Reset()
        {
            fmeSimpleSurfaceIterator_->reset();
        }

        public IFMEOSimpleSurface GetPart()
        {
            return (IFMEOSimpleSurface)FMEOGeometryTools.Wrap(dotNetSession_,
                                                              (fme.v1_1.IGeometry*)fmeSimpleSurfaceIterator_->getPart(),
                                                              false);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeSimpleSurfaceIterator_);
            // The pointer is cleared right after Native.Destroy so no member keeps the freed
            // native address.
            fmeSimpleSurfaceIterator_ = null;
        }
    }
}
