using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOMultiSolid : FMEOGeometryBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeMultiSolid_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        public IFMEOMultiCurve AsWireframe { get { throw new NotImplementedException(); } }
        public void AppendPart(IFMEOSolid solid) { throw new NotImplementedException(); }
        public void AppendParts(IFMEOMultiSolid multiSolid) { throw new NotImplementedException(); }
        public uint GetAppearanceReference(bool front) { throw new NotImplementedException(); }
        public IFMEOSolidIterator GetIterator() { throw new NotImplementedException(); }
        public IFMEOSolid GetPartAt(uint index) { throw new NotImplementedException(); }
        public uint NumParts() { throw new NotImplementedException(); }
        public IFMEOSolid RemoveLastPart() { throw new NotImplementedException(); }
        public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
        public void ResolvePartDefaults() { throw new NotImplementedException(); }
        public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
        public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
        public void SetAppearanceReference(uint appearanceRef, bool front) { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeMultiSolid_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiSolidReference(this);
            fmeMultiSolid_ = null;
        }
    }
}
