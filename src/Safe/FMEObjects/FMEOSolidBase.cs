/*
 * Gives solid geometries their shared operations by casting the base class's native geometry
 * pointer to ISolid and forwarding each call to it. Orientation rules are passed as their integer
 * enum values. Offset, Rotate2D and Scale go through the generic geometry pointer instead.
 */
namespace Safe.FMEObjects
{
  internal abstract unsafe class FMEOSolidBase : FMEOGeometryBase
  {
    /// <summary>
    /// The cast is unchecked, so it relies on the wrapped native geometry really being a solid.
    /// </summary>
    private fme.v1_1.ISolid* NativeSolid
    {
      get { return (fme.v1_1.ISolid*)NativeFMEGeometry; }
    }

    public IFMEOMultiCurve AsWireframe
    {
      // Each read builds a new FMEOMultiCurve around the native wireframe, with true as its last
      // argument.
      get { return new FMEOMultiCurve(DotNetSession, NativeSolid->asWireframe(), true); }
    }

    public int GetAppearanceReference(bool front)
    {
      return NativeSolid->getAppearanceReference(front);
    }

    public bool IsOriented(FMEOSolidOrientationRule orientation)
    {
      return NativeSolid->isOriented((int)orientation);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
      // NativePoint converts the .NET point and is given the calling method's name along with it.
      NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void Orient(FMEOSolidOrientationRule orientation)
    {
      NativeSolid->orient((int)orientation);
    }

    public void Reorient()
    {
      NativeSolid->reorient();
    }

    public void Reverse()
    {
      NativeSolid->reverse();
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
      NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public void SetAppearanceReference(int appearanceRef, bool front)
    {
      NativeSolid->setAppearanceReference(appearanceRef, front);
    }
  }
}
