/*
 * Wraps a native multi-solid. Parts go in through AppendPart or AppendParts and come out through
 * GetPartAt, RemoveLastPart or an iterator recorded in iterators_. A returned part is borrowed
 * while it stays in the collection and owned once removed. Transforms go through the base class's
 * native pointer. ReleaseNative destroys the native multi-solid only when this wrapper owns it.
 */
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

        public IFMEOMultiCurve AsWireframe
        {
            // The wireframe is a new native object wrapped with ownership, so disposing it does
            // not touch this multi-solid.
            get { return new FMEOMultiCurve(dotNetSession_, fmeMultiSolid_->asWireframe(), true); }
        }

        public void AppendPart(IFMEOSolid solid)
        {
            Check(fmeMultiSolid_->appendPart((fme.v1_1.ISolid*)NativeGeometry(solid, "AppendPart")));
            // Ownership leaves the caller's wrapper only after Check has passed; if the append
            // fails, the solid keeps its owner. After this, disposing that wrapper no longer
            // destroys the native solid.
            FMEOGeometryTools.ChangeGeometryOwnership(solid, false);
        }

        public void AppendParts(IFMEOMultiSolid multiSolid)
        {
            // Ownership is not changed here, so the source multi-solid's wrapper keeps whatever it
            // owned.
            fmeMultiSolid_->appendParts((fme.v1_1.IMultiSolid*)NativeGeometry(multiSolid, "AppendParts"));
        }

        public uint GetAppearanceReference(bool front)
        {
            return fmeMultiSolid_->getAppearanceReference(front);
        }

        public IFMEOSolidIterator GetIterator()
        {
            FMEOSolidIterator iterator = new FMEOSolidIterator(dotNetSession_, this, fmeMultiSolid_->getIterator());
            // The multi-solid records each iterator it hands out, keyed by the iterator itself.
            iterators_.Add(iterator, iterator);
            return iterator;
        }

        public IFMEOSolid GetPartAt(uint index)
        {
            // Passes false because the part is still inside the collection, so the returned
            // wrapper only borrows it.
            return Part(fmeMultiSolid_->getPartAt(index), false);
        }

        public uint NumParts()
        {
            return fmeMultiSolid_->numParts();
        }

        public IFMEOSolid RemoveLastPart()
        {
            // Passes true because the removed part is wrapped with ownership, so disposing the
            // returned wrapper destroys it.
            return Part(fmeMultiSolid_->removeLastPart(), true);
        }

        public void Offset(IFMEOPoint offsetPoint)
        {
            NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
        }

        public void ResolvePartDefaults()
        {
            fmeMultiSolid_->resolvePartDefaults();
        }

        public void Rotate2D(IFMEOPoint center, double angle)
        {
            NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
        }

        public void Scale(double xScale, double yScale, double zScale)
        {
            NativeFMEGeometry->scale(xScale, yScale, zScale);
        }

        public void SetAppearanceReference(uint appearanceRef, bool front)
        {
            fmeMultiSolid_->setAppearanceReference(appearanceRef, front);
        }

        private IFMEOSolid Part(fme.v1_1.ISolid* part, bool ownsNative)
        {
            return (IFMEOSolid)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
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
