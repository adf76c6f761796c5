using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCompositeSurface : FMEOSurfaceBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeCompositeSurface_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        public IFMEOSimpleSurfaceIterator SimpleSurfaceIterator { get { throw new NotImplementedException(); } }
        public void AppendPart(IFMEOSurface surface) { throw new NotImplementedException(); }
        public IFMEOSurfaceIterator GetIterator() { throw new NotImplementedException(); }
        public IFMEOSurface GetPartAt(uint index) { throw new NotImplementedException(); }
        public IFMEOSurface RemoveEndPart() { throw new NotImplementedException(); }
        public void ResolvePartDefaults() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeCompositeSurface_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCompositeSurfaceReference(this);
            fmeCompositeSurface_ = null;
        }
    }
}
