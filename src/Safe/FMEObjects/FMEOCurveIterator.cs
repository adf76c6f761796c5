using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCurveIterator
    {
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public IFMEOCurve GetPart() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            Native.Destroy(fmeCurveIterator_);
            fmeCurveIterator_ = null;
        }
    }
}
