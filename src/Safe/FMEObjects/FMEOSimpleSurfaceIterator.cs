using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOSimpleSurfaceIterator
    {
        public bool Next() { return fmeSimpleSurfaceIterator_->next(); }
        public void Reset() { fmeSimpleSurfaceIterator_->reset(); }

        public IFMEOSimpleSurface GetPart()
        {
            fme.v1_1.ISimpleSurface* part = fmeSimpleSurfaceIterator_->getPart();
            if (part == null)
                throw dotNetSession_.NativeError();
            return (IFMEOSimpleSurface)FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_, (fme.v1_1.IGeometry*)part, false);
        }

        private void ReleaseNative()
        {
            Native.Destroy(fmeSimpleSurfaceIterator_);
            fmeSimpleSurfaceIterator_ = null;
        }
    }
}
