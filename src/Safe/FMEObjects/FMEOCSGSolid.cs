using System;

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
            if (solid == null)
                throw new FMEOException(0, "AddOperatorAndSolid()");
            if (!fmeCSGSolid_->addOperatorAndSolid((int)op, FMEOGeometryTools.ExtractNativeSolid(solid)))
                throw dotNetSession_.NativeError();
            FMEOGeometryTools.ChangeGeometryOwnership(solid, false);
        }

        public IFMEOGeometry EvaluateCSG()
        {
            fme.v1_1.IGeometry* result = fmeCSGSolid_->evaluateCSG();
            if (result == null)
                throw dotNetSession_.NativeError();
            return FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_, result, true);
        }

        public IFMEOMultiSolid GetPrimitives() { return new FMEOMultiSolid(dotNetSession_, fmeCSGSolid_->getPrimitives(), true); }
        public bool HasTransformationMatrix() { return fmeCSGSolid_->hasTransformationMatrix(); }
        public void RemoveTransformationMatrix() { fmeCSGSolid_->removeTransformationMatrix(); }
        public double[,] TransformationMatrix { get { return fmeCSGSolid_->getTransformationMatrix(); } set { fmeCSGSolid_->setTransformationMatrix(value); } }
        public void ResolvePartDefaults() { fmeCSGSolid_->resolvePartDefaults(); }

        public IFMEOCSGSolidIterator GetPreorderIterator()
        {
            FMEOCSGSolidIterator iterator = new FMEOCSGSolidIterator(dotNetSession_, this, fmeCSGSolid_->getPreorderIterator());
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
