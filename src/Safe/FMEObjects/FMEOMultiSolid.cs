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

        public IFMEOMultiCurve AsWireframe { get { return new FMEOMultiCurve(dotNetSession_, fmeMultiSolid_->asWireframe(), true); } }

        public void AppendPart(IFMEOSolid solid)
        {
            if (solid == null)
                throw new FMEOException(0, "AppendPart()");
            if (!fmeMultiSolid_->appendPart(FMEOGeometryTools.ExtractNativeSolid(solid)))
                throw dotNetSession_.NativeError();
            FMEOGeometryTools.ChangeGeometryOwnership(solid, false);
        }

        public void AppendParts(IFMEOMultiSolid multiSolid)
        {
            if (multiSolid == null)
                throw new FMEOException(0, "AppendParts()");
            fmeMultiSolid_->appendParts(((FMEOMultiSolid)multiSolid).NativeFMEMultiSolid);
        }

        public uint GetAppearanceReference(bool front) { return fmeMultiSolid_->getAppearanceReference(front); }

        public IFMEOSolidIterator GetIterator()
        {
            FMEOSolidIterator iterator = new FMEOSolidIterator(dotNetSession_, this, fmeMultiSolid_->getIterator());
            iterators_.Add(iterator, iterator);
            return iterator;
        }

        public IFMEOSolid GetPartAt(uint index) { return Part(fmeMultiSolid_->getPartAt(index), false); }
        public uint NumParts() { return fmeMultiSolid_->numParts(); }
        public IFMEOSolid RemoveLastPart() { return Part(fmeMultiSolid_->removeLastPart(), true); }

        public void Offset(IFMEOPoint offsetPoint)
        {
            if (offsetPoint == null)
                throw new FMEOException(0, "Offset()");
            fmeMultiSolid_->offset((fme.v1_1.IPoint*)FMEOGeometryTools.ExtractNativeGeometry(offsetPoint));
        }

        public void ResolvePartDefaults() { fmeMultiSolid_->resolvePartDefaults(); }

        public void Rotate2D(IFMEOPoint center, double angle)
        {
            if (center == null)
                throw new FMEOException(0, "Rotate2D()");
            fmeMultiSolid_->rotate2D((fme.v1_1.IPoint*)FMEOGeometryTools.ExtractNativeGeometry(center), angle);
        }

        public void Scale(double xScale, double yScale, double zScale) { fmeMultiSolid_->scale(xScale, yScale, zScale); }
        public void SetAppearanceReference(uint appearanceRef, bool front) { fmeMultiSolid_->setAppearanceReference(appearanceRef, front); }

        private IFMEOSolid Part(fme.v1_1.ISolid* part, bool ownsNative)
        {
            if (part == null)
                throw dotNetSession_.NativeError();
            return (IFMEOSolid)FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
        }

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
