using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOSimpleSurfaceIterator
    {
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public IFMEOSimpleSurface GetPart() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            Native.Destroy(fmeSimpleSurfaceIterator_);
            fmeSimpleSurfaceIterator_ = null;
        }
    }
}
