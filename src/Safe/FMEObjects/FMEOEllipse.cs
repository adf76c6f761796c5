using System;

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

        public double Rotation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public double PrimaryRadius { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public double SecondaryRadius { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public IFMEOLine GetAsLine() { throw new NotImplementedException(); }
        public IFMEOArc GetBoundaryAsArc() { throw new NotImplementedException(); }
        public void SetBoundary(IFMEOArc boundary) { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeEllipse_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveEllipseReference(this);
            fmeEllipse_ = null;
        }
    }
}
