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

        public void AddOperatorAndSolid(FMEOCSGBooleanOperator op, IFMEOSolid solid) { throw new NotImplementedException(); }
        public IFMEOGeometry EvaluateCSG() { throw new NotImplementedException(); }
        public IFMEOMultiSolid GetPrimitives() { throw new NotImplementedException(); }
        public bool HasTransformationMatrix() { throw new NotImplementedException(); }
        public void RemoveTransformationMatrix() { throw new NotImplementedException(); }
        public double[,] TransformationMatrix { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void ResolvePartDefaults() { throw new NotImplementedException(); }
        public IFMEOCSGSolidIterator GetPreorderIterator() { throw new NotImplementedException(); }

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
