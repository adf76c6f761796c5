using System;

namespace Safe.FMEObjects
{
  internal abstract class FMEOAreaBase : FMEOGeometryBase
  {
    public bool IsOriented(FMEOOrientationRule rule) { throw new NotImplementedException(); }
    public void Orient(FMEOOrientationRule newRule) { throw new NotImplementedException(); }
    public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
    public void RemoveDuplicates(bool checkZ) { throw new NotImplementedException(); }
    public void Reverse() { throw new NotImplementedException(); }
    public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
    public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
    public bool IsPlanar(double tolerance) { throw new NotImplementedException(); }
    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD) { throw new NotImplementedException(); }
    public double CalculateD(double tolerance, FMEOCoord3D normalVector) { throw new NotImplementedException(); }
    public bool IsConvex() { throw new NotImplementedException(); }
    public IFMEOCurve GetBoundaryAsCurve() { throw new NotImplementedException(); }
  }
}
