/*
 * Wraps a native ellipse area whose rotation and two radii are read and written directly. The
 * ellipse can be turned into a line, and its boundary can be read or replaced as an arc.
 */
namespace Safe.FMEObjects
{
    internal sealed unsafe partial class FMEOEllipse : FMEOAreaBase
    {
        internal override fme.v1_1.IGeometry* NativeFMEGeometry
        {
            get
            {
                return (fme.v1_1.IGeometry*)fmeEllipse_;
            }
        }

        internal override FMEOSession DotNetSession
        {
            get
            {
                return dotNetSession_;
            }
        }

        /// <summary>
        /// Values pass to and from the native ellipse unchanged, with no conversion here.
        /// </summary>
        public double Rotation
        {
            get { return fmeEllipse_->getRotation(); }
            set { fmeEllipse_->setRotation(value); }
        }

        public double PrimaryRadius
        {
            get { return fmeEllipse_->getPrimaryRadius(); }
            set { fmeEllipse_->setPrimaryRadius(value); }
        }

        public double SecondaryRadius
        {
            get { return fmeEllipse_->getSecondaryRadius(); }
            set { fmeEllipse_->setSecondaryRadius(value); }
        }

        public IFMEOLine GetAsLine()
        {
            return new FMEOLine(dotNetSession_, fmeEllipse_->getAsLine(), true);
        }

        public IFMEOArc GetBoundaryAsArc()
        {
            // The boundary arc is a new native arc owned by the returned wrapper, as is the line
            // from GetAsLine.
            return new FMEOArc(dotNetSession_, fmeEllipse_->getBoundaryAsArc(), true);
        }

        public void SetBoundary(IFMEOArc boundary)
        {
            fmeEllipse_->setBoundary((fme.v1_1.IArc*)NativeGeometry(boundary, "SetBoundary"));
        }

        private void ReleaseNative()
        {
            // Only an owning wrapper destroys the native ellipse. Unregistering and clearing the
            // pointer always happen.
            if (ownsNative_)
            {
                Native.Destroy(fmeEllipse_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveEllipseReference(this);
            fmeEllipse_ = null;
        }
    }
}
