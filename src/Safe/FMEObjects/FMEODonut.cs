/*
 * Wraps a native donut: an area with one outer boundary and any number of inner boundaries, each
 * readable and settable either as a curve or as a simple area. Boundaries handed in pass to the
 * native donut, and their wrappers stop owning them. Boundaries read back as curves come wrapped
 * with ownership, while those read as simple areas, by getter or by index, are borrowed. Removed
 * boundaries are owned by the caller in both forms. ReleaseNative frees the donut only when owned.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEODonut : FMEOAreaBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeDonut_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        public IFMEOCurve OuterBoundaryAsCurve
        {
            get
            {
                // Each read returns a new wrapper that owns the curve it receives.
                return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_,
                                                          (fme.v1_1.IGeometry*)fmeDonut_->getOuterBoundaryAsCurve(),
                                                          true);
            }
            set
            {
                // The curve is cast to the native curve view. Once set, it belongs to the donut,
                // so its wrapper stops owning it.
                Check(fmeDonut_->setOuterBoundaryAsCurve((fme.v1_1.ICurve*)NativeGeometry(value,
                                                                                          "OuterBoundaryAsCurve")));
                FMEOGeometryTools.ChangeGeometryOwnership(value, false);
            }
        }

        public IFMEOSimpleArea OuterBoundaryAsSimpleArea
        {
            get
            {
                return (IFMEOSimpleArea)FMEOGeometryTools.Wrap(dotNetSession_,
                  (fme.v1_1.IGeometry*)fmeDonut_->getOuterBoundaryAsSimpleArea(), false);
            }
            set
            {
                fmeDonut_->setOuterBoundaryAsSimpleArea((fme.v1_1.ISimpleArea*)NativeGeometry(value,
                  "OuterBoundaryAsSimpleArea"));
                FMEOGeometryTools.ChangeGeometryOwnership(value, false);
            }
        }

        public int NoOfInnerBoundaries
        {
            get { return fmeDonut_->noOfInnerBoundaries(); }
        }

        public void AddInnerBoundaryAsCurve(IFMEOCurve innerBoundary)
        {
            // Once added, the boundary belongs to the donut, and the wrapper's ownership flag is
            // cleared so the boundary is not freed twice.
            Check(fmeDonut_->addInnerBoundaryAsCurve((fme.v1_1.ICurve*)NativeGeometry(innerBoundary,
                                                                                      "AddInnerBoundaryAsCurve")));
            FMEOGeometryTools.ChangeGeometryOwnership(innerBoundary, false);
        }

        public void AddInnerBoundaryAsSimpleArea(IFMEOSimpleArea innerBoundary)
        {
            fmeDonut_->addInnerBoundaryAsSimpleArea((fme.v1_1.ISimpleArea*)NativeGeometry(innerBoundary,
              "AddInnerBoundaryAsSimpleArea"));
            FMEOGeometryTools.ChangeGeometryOwnership(innerBoundary, false);
        }

        public IFMEOCurve GetInnerBoundaryAsCurveAt(uint index)
        {
            // The index selects an inner boundary, and the returned curve is owned by its wrapper.
            // GetInnerBoundaryAsSimpleAreaAt returns a borrowed area instead.
            return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_,
                                                      (fme.v1_1.IGeometry*)fmeDonut_->getInnerBoundaryAsCurveAt(index),
                                                      true);
        }

        public IFMEOSimpleArea GetInnerBoundaryAsSimpleAreaAt(uint index)
        {
            return (IFMEOSimpleArea)FMEOGeometryTools.Wrap(dotNetSession_,
              (fme.v1_1.IGeometry*)fmeDonut_->getInnerBoundaryAsSimpleAreaAt(index), false);
        }

        public IFMEOCurve RemoveLastInnerBoundaryAsCurve()
        {
            // The removed boundary is returned in an owning wrapper, as is the one from the
            // simple-area form below.
            return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_,
                                                      (fme.v1_1.IGeometry*)fmeDonut_->removeLastInnerBoundaryAsCurve(),
                                                      true);
        }

        public IFMEOSimpleArea RemoveLastInnerBoundaryAsSimpleArea()
        {
            return (IFMEOSimpleArea)FMEOGeometryTools.Wrap(dotNetSession_,
              (fme.v1_1.IGeometry*)fmeDonut_->removeLastInnerBoundaryAsSimpleArea(), true);
        }

        public IFMEOSimpleAreaIterator GetIterator()
        {
            // The iterator walks simple areas of this donut and is recorded in iterators_, keyed
            // by itself.
            FMEOSimpleAreaIterator iterator = new FMEOSimpleAreaIterator(dotNetSession_, this,
                                                                         fmeDonut_->getIterator());
            iterators_.Add(iterator, iterator);
            return iterator;
        }

        private void ReleaseNative()
        {
            // Only an owning wrapper destroys the native donut. Unregistering from the geometry
            // tools and clearing the pointer happen in every case.
            if (ownsNative_)
            {
                Native.Destroy(fmeDonut_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveDonutReference(this);
            fmeDonut_ = null;
        }
    }
}
