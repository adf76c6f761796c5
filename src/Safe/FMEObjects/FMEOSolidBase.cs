using System;

namespace Safe.FMEObjects
{
  internal abstract unsafe class FMEOSolidBase : FMEOGeometryBase
  {
    private fme.v1_1.ISolid* NativeSolid { get { return (fme.v1_1.ISolid*)NativeFMEGeometry; } }

    public IFMEOMultiCurve AsWireframe { get { return new FMEOMultiCurve(DotNetSession, NativeSolid->asWireframe(), true); } }
    public int GetAppearanceReference(bool front) { return NativeSolid->getAppearanceReference(front); }
    public bool IsOriented(FMEOSolidOrientationRule orientation) { return NativeSolid->isOriented((int)orientation); }

    public void Offset(IFMEOPoint offsetPoint)
    {
      if (offsetPoint == null)
        throw new FMEOException(0, "Offset()");
      NativeSolid->offset((fme.v1_1.IPoint*)FMEOGeometryTools.ExtractNativeGeometry(offsetPoint));
    }

    public void Orient(FMEOSolidOrientationRule orientation) { NativeSolid->orient((int)orientation); }
    public void Reorient() { NativeSolid->reorient(); }
    public void Reverse() { NativeSolid->reverse(); }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      if (center == null)
        throw new FMEOException(0, "Rotate2D()");
      NativeSolid->rotate2D((fme.v1_1.IPoint*)FMEOGeometryTools.ExtractNativeGeometry(center), angle);
    }

    public void Scale(double xScale, double yScale, double zScale) { NativeSolid->scale(xScale, yScale, zScale); }
    public void SetAppearanceReference(int appearanceRef, bool front) { NativeSolid->setAppearanceReference(appearanceRef, front); }
  }
}
