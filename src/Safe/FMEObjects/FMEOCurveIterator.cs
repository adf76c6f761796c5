/*
 * Walks the curve parts of a native iterator, returning each part as a borrowed wrapper.
 * ReleaseNative destroys the native iterator and clears the pointer.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCurveIterator
    {
        public bool Next()
        {
            return fmeCurveIterator_->next();
        }

        public void Reset()
        {
            fmeCurveIterator_->reset();
        }

        public IFMEOCurve GetPart()
        {
            return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeCurveIterator_->getPart(),
                                                      false);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeCurveIterator_);
            fmeCurveIterator_ = null;
        }
    }
}
