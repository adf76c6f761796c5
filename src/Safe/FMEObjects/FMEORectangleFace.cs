using System;

namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEORectangleFace : FMEOSurfaceBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeRectangleFace_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        public FMEOCoord3D LocalFirstPointXYZ { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public FMEOCoord3D LocalSecondPointXYZ { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public double[,] TransformationMatrix { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public IFMEOFace AsFaceCopy { get { throw new NotImplementedException(); } }
        public IFMEOLine BoundaryAsLine { get { throw new NotImplementedException(); } }
        public bool HasTransformationMatrix() { throw new NotImplementedException(); }
        public void RemoveTransformationMatrix() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeRectangleFace_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveRectangleFaceReference(this);
            fmeRectangleFace_ = null;
        }
    }
}
