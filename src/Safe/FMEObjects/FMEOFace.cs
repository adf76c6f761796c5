using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOFace : FMEOSurfaceBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeFace_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        public IFMEOArea AsArea { get { throw new NotImplementedException(); } }
        public IFMEOArea AsAreaInLocalCoordinates { get { throw new NotImplementedException(); } }
        public FMEOCoord3D Normal { get { throw new NotImplementedException(); } }
        public double[,] TransformationMatrix { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void AddInnerBoundaryCurve(IFMEOCurve innerBoundary, FMEOCloseCurve3D closeMode) { throw new NotImplementedException(); }
        public void AddInnerBoundarySimpleArea(IFMEOSimpleArea innerBoundary, FMEOCloseCurve3D closeMode) { throw new NotImplementedException(); }
        public bool HasTransformationMatrix() { throw new NotImplementedException(); }
        public void RemoveTransformationMatrix() { throw new NotImplementedException(); }
        public void SetArea(IFMEOArea area, FMEOCloseCurve3D closeMode) { throw new NotImplementedException(); }
        public bool IsConvex() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeFace_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveFaceReference(this);
            fmeFace_ = null;
        }
    }
}
