/*
 * Wraps a native face for managed callers. The pointer fmeFace_ backs every call, and the base
 * class reaches it through NativeFMEGeometry, with the session and the iterator table handed up
 * the same way. Geometry arguments are unwrapped by NativeGeometry, which throws before any native
 * call when one is null. New geometry comes back in owning wrappers. ReleaseNative destroys the
 * native face only when this wrapper owns it.
 */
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

        internal override System.Collections.Hashtable FaceIterators
        {
            get
            {
                return iterators_;
            }
        }

        public IFMEOArea AsArea
        {
            // The area is wrapped with ownership, so disposing the returned wrapper destroys it.
            // This getter differs from AsAreaInLocalCoordinates only in the flag it passes to
            // asArea.
            get { return (IFMEOArea)FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_,
              (fme.v1_1.IGeometry*)fmeFace_->asArea(false), true); }
        }

        public IFMEOArea AsAreaInLocalCoordinates
        {
            get { return (IFMEOArea)FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_,
                                                                            (fme.v1_1.IGeometry*)fmeFace_->asArea(true),
                                                                            true); }
        }

        public FMEOCoord3D Normal
        {
            get
            {
                // The native call returns an array, and its first three entries become X, Y and Z
                // of a new coordinate.
                double[] normal = fmeFace_->normal();
                return new FMEOCoord3D(normal[0], normal[1], normal[2]);
            }
        }

        public double[,] TransformationMatrix
        {
            get { return fmeFace_->getTransformationMatrix(); }
            set { fmeFace_->setTransformationMatrix(value); }
        }

        public void AddInnerBoundaryCurve(IFMEOCurve innerBoundary, FMEOCloseCurve3D closeMode)
        {
            // The boundary is null-checked and unwrapped before the native call, and closeMode
            // travels as its int value.
            fmeFace_->addInnerBoundary(NativeGeometry(innerBoundary, "AddInnerBoundaryCurve"), (int)closeMode);
        }

        public void AddInnerBoundarySimpleArea(IFMEOSimpleArea innerBoundary, FMEOCloseCurve3D closeMode)
        {
            fmeFace_->addInnerBoundary(NativeGeometry(innerBoundary, "AddInnerBoundarySimpleArea"), (int)closeMode);
        }

        public bool HasTransformationMatrix()
        {
            return fmeFace_->hasTransformationMatrix();
        }

        public void RemoveTransformationMatrix()
        {
            fmeFace_->removeTransformationMatrix();
        }

        public void SetArea(IFMEOArea area, FMEOCloseCurve3D closeMode)
        {
            fmeFace_->setArea(NativeGeometry(area, "SetArea"), (int)closeMode);
        }

        public bool IsConvex()
        {
            return fmeFace_->isConvex();
        }

        private void ReleaseNative()
        {
            // Only an owning wrapper destroys the native face. Either way the wrapper is
            // unregistered from the session's geometry tools and its pointer is dropped.
            if (ownsNative_)
            {
                Native.Destroy(fmeFace_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveFaceReference(this);
            fmeFace_ = null;
        }
    }
}
