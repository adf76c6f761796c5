/*
 * Wraps a native simple-area iterator. Next and Reset forward to the native cursor. GetPart wraps
 * the part at the cursor as an IFMEOSimpleArea, passing false to FMEOGeometryTools.Wrap.
 * ReleaseNative destroys the native iterator.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOSimpleAreaIterator
    {
        public bool Next()
        {
            return fmeSimpleAreaIterator_->next();
        }

        public void Reset()
        {
            fmeSimpleAreaIterator_->reset();
        }

        public IFMEOSimpleArea GetPart()
        {
            return (IFMEOSimpleArea)FMEOGeometryTools.Wrap(dotNetSession_,
                                                           (fme.v1_1.IGeometry*)fmeSimpleAreaIterator_->getPart(),
                                                           false);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeSimpleAreaIterator_);
            // Clearing the field after Native.Destroy means this wrapper no longer holds the
            // destroyed native address.
            fmeSimpleAreaIterator_ = null;
        }
    }
}
