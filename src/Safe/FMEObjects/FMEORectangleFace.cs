/*
 * Wraps a native rectangle face. Its two local points share LocalPoint and SetLocalPoint, chosen
 * by a first-or-second flag. The transformation matrix is read and written as a whole array.
 * AsFaceCopy and BoundaryAsLine return new owning wrappers. ReleaseNative destroys the native face
 * only when this wrapper owns it, and always unregisters it from the session's geometry tools.
 */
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

        internal override System.Collections.Hashtable FaceIterators
        {
            get
            {
                return iterators_;
            }
        }

        public FMEOCoord3D LocalFirstPointXYZ
        {
            get { return LocalPoint(true); }
            set { SetLocalPoint(true, value); }
        }

        public FMEOCoord3D LocalSecondPointXYZ
        {
            get { return LocalPoint(false); }
            set { SetLocalPoint(false, value); }
        }

        public double[,] TransformationMatrix
        {
            get { return fmeRectangleFace_->getTransformationMatrix(); }
            set { fmeRectangleFace_->setTransformationMatrix(value); }
        }

        public IFMEOFace AsFaceCopy
        {
            // The copy is owned by the new wrapper, so disposing it destroys the copy and not this
            // rectangle face.
            get { return new FMEOFace(dotNetSession_, fmeRectangleFace_->asFaceCopy(), true); }
        }

        public IFMEOLine BoundaryAsLine
        {
            get { return new FMEOLine(dotNetSession_, fmeRectangleFace_->boundaryAsLine(), true); }
        }

        public bool HasTransformationMatrix()
        {
            return fmeRectangleFace_->hasTransformationMatrix();
        }

        public void RemoveTransformationMatrix()
        {
            fmeRectangleFace_->removeTransformationMatrix();
        }

        private FMEOCoord3D LocalPoint(bool first)
        {
            // The native array's first three entries become X, Y and Z of a new coordinate.
            double[] point = fmeRectangleFace_->getLocalPoint(first);
            return new FMEOCoord3D(point[0], point[1], point[2]);
        }

        private void SetLocalPoint(bool first, FMEOCoord3D point)
        {
            // A null point throws an FMEOException named after the property being set. For
            // example, it throws "LocalSecondPointXYZ" when first is false.
            if (point == null)
                throw new FMEOException(0, first ? "LocalFirstPointXYZ" : "LocalSecondPointXYZ");
            fmeRectangleFace_->setLocalPoint(first, point.X, point.Y, point.Z);
        }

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
