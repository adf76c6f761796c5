using System;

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

        public IFMEOCurve OuterBoundaryAsCurve { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public IFMEOSimpleArea OuterBoundaryAsSimpleArea { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public int NoOfInnerBoundaries { get { throw new NotImplementedException(); } }
        public void AddInnerBoundaryAsCurve(IFMEOCurve innerBoundary) { throw new NotImplementedException(); }
        public void AddInnerBoundaryAsSimpleArea(IFMEOSimpleArea innerBoundary) { throw new NotImplementedException(); }
        public IFMEOCurve GetInnerBoundaryAsCurveAt(uint index) { throw new NotImplementedException(); }
        public IFMEOSimpleArea GetInnerBoundaryAsSimpleAreaAt(uint index) { throw new NotImplementedException(); }
        public IFMEOCurve RemoveLastInnerBoundaryAsCurve() { throw new NotImplementedException(); }
        public IFMEOSimpleArea RemoveLastInnerBoundaryAsSimpleArea() { throw new NotImplementedException(); }
        public IFMEOSimpleAreaIterator GetIterator() { throw new NotImplementedException(); }

        private void ReleaseNative()
        {
            if (ownsNative_)
            {
                Native.Destroy(fmeDonut_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveDonutReference(this);
            fmeDonut_ = null;
        }
    }
}
