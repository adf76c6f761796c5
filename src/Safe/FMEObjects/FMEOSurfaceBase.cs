using System;

namespace Safe.FMEObjects
{
  internal abstract class FMEOSurfaceBase : FMEOGeometryBase
  {
    public IFMEOMultiCurve AsWireframe { get { throw new NotImplementedException(); } }
    public IFMEOFaceIterator FaceIterator { get { throw new NotImplementedException(); } }
    public bool IsPlanar(double tolerance) { throw new NotImplementedException(); }
    public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
    public void Reverse() { throw new NotImplementedException(); }
    public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
    public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD) { throw new NotImplementedException(); }
    public double CalculateD(double tolerance, FMEOCoord3D normalVector) { throw new NotImplementedException(); }
    public void DeleteSide(bool front) { throw new NotImplementedException(); }
    public bool HasAppearanceReference(bool front) { throw new NotImplementedException(); }
    public int GetAppearanceReference(bool front) { throw new NotImplementedException(); }
    public void SetAppearanceReference(int appearanceRef, bool front) { throw new NotImplementedException(); }
    public bool SideExists(bool front) { throw new NotImplementedException(); }
    public void Reorient() { throw new NotImplementedException(); }
    public bool ApplyAndClearQ() { throw new NotImplementedException(); }
    public void Orient() { throw new NotImplementedException(); }
    public bool IsOriented() { throw new NotImplementedException(); }
    public uint NumParts() { throw new NotImplementedException(); }
  }
}
