using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOSimpleAreaIterator
    {
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public IFMEOSimpleArea GetPart() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            Native.Destroy(fmeSimpleAreaIterator_);
            fmeSimpleAreaIterator_ = null;
        }
    }
}
