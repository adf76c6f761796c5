/*
 * Wraps a native constructive solid geometry tree. The tree is built by adding a boolean operator
 * together with each solid, and it is evaluated into an ordinary geometry on request. Added solids
 * pass to the native tree, and their wrappers stop owning them. Evaluated results, the primitive
 * collection and preorder iterators come back as new wrappers. ReleaseNative frees the tree only
 * when owned, and in every case unregisters this wrapper.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOCSGSolid : FMEOSolidBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeCSGSolid_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        public void AddOperatorAndSolid(FMEOCSGBooleanOperator op, IFMEOSolid solid)
        {
            // The operator enum travels as an integer, and the solid is cast to the native solid
            // view. The added solid's wrapper then gives up ownership, so the solid is not freed
            // separately.
            Check(fmeCSGSolid_->addOperatorAndSolid((int)op,
                                                    (fme.v1_1.ISolid*)NativeGeometry(solid, "AddOperatorAndSolid")));
            FMEOGeometryTools.ChangeGeometryOwnership(solid, false);
        }

        public IFMEOGeometry EvaluateCSG()
        {
            // The evaluation result is a new geometry owned by the returned wrapper.
            return FMEOGeometryTools.Wrap(dotNetSession_, fmeCSGSolid_->evaluateCSG(), true);
        }

        public IFMEOMultiSolid GetPrimitives()
        {
            return new FMEOMultiSolid(dotNetSession_, fmeCSGSolid_->getPrimitives(), true);
        }

        public bool HasTransformationMatrix()
        {
            return fmeCSGSolid_->hasTransformationMatrix();
        }

        public void RemoveTransformationMatrix()
        {
            fmeCSGSolid_->removeTransformationMatrix();
        }

        public double[,] TransformationMatrix
        {
            get { return fmeCSGSolid_->getTransformationMatrix(); }
            set { fmeCSGSolid_->setTransformationMatrix(value); }
        }

        public void ResolvePartDefaults()
        {
            fmeCSGSolid_->resolvePartDefaults();
        }

        public IFMEOCSGSolidIterator GetPreorderIterator()
        {
            // The preorder iterator keeps a reference to this solid and is recorded in
            // csgSolidIterators_, keyed by itself.
            FMEOCSGSolidIterator iterator = new FMEOCSGSolidIterator(dotNetSession_, this,
                                                                     fmeCSGSolid_->getPreorderIterator());
            csgSolidIterators_.Add(iterator, iterator);
            return iterator;
        }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeCSGSolid_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCSGSolidReference(this);
            fmeCSGSolid_ = null;
        }
    }
}
