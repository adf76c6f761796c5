using System;

namespace Safe.FMEObjects
{
  internal abstract class FMEOSolidBase : FMEOGeometryBase
  {
    public IFMEOMultiCurve AsWireframe { get { throw new NotImplementedException(); } }
    public int GetAppearanceReference(bool front) { throw new NotImplementedException(); }
    public bool IsOriented(FMEOSolidOrientationRule orientation) { throw new NotImplementedException(); }
    public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
    public void Orient(FMEOSolidOrientationRule orientation) { throw new NotImplementedException(); }
    public void Reorient() { throw new NotImplementedException(); }
    public void Reverse() { throw new NotImplementedException(); }
    public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
    public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
    public void SetAppearanceReference(int appearanceRef, bool front) { throw new NotImplementedException(); }
  }
}
