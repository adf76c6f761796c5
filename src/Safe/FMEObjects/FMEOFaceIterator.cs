using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOFaceIterator
    {
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public IFMEOFace GetPart() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            Native.Destroy(fmeFaceIterator_);
            fmeFaceIterator_ = null;
        }
    }
}
