/*
 * Shared base for area geometries such as donuts and ellipses. Subclasses supply the native
 * geometry pointer, and this class reinterprets it as a native area for orientation, duplicate
 * removal, reversal and planarity tests, while the transforms use the generic geometry view.
 */
namespace Safe.FMEObjects
{
  internal abstract unsafe class FMEOAreaBase : FMEOGeometryBase
  {
    private fme.v1_1.IArea* NativeArea
    {
      get { return (fme.v1_1.IArea*)NativeFMEGeometry; }
    }

    public bool IsOriented(FMEOOrientationRule rule)
    {
      // Orientation rules cross to the native side as the enum's integer value.
      return NativeArea->isOriented((int)rule);
    }

    public void Orient(FMEOOrientationRule newRule)
    {
      NativeArea->orient((int)newRule);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
      NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void RemoveDuplicates(bool checkZ)
    {
      NativeArea->removeDuplicates(checkZ);
    }

    public void Reverse()
    {
      NativeArea->reverse();
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
      NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD)
    {
      // The geometry tools convert the normal vector to the native vector form before the test
      // runs.
      return NativeArea->isInPlane(tolerance, FMEOGeometryTools.Vector(normalVector), valD);
    }

    public double CalculateD(double tolerance, FMEOCoord3D normalVector)
    {
      return NativeArea->calculateD(tolerance, FMEOGeometryTools.Vector(normalVector));
    }

    public bool IsConvex()
    {
      return NativeArea->isConvex();
    }

    public bool IsPlanar(double tolerance)
    {
      bool planar;
      // The planar answer comes back through an out parameter, separate from the call's status,
      // which goes to Check.
      Check(NativeArea->isPlanar(tolerance, out planar));
      return planar;
    }

    public IFMEOCurve GetBoundaryAsCurve()
    {
      // The boundary comes from the simple-area view of the geometry and is returned as a curve
      // wrapper that owns it.
      fme.v1_1.ICurve* boundary = ((fme.v1_1.ISimpleArea*)NativeFMEGeometry)->getBoundaryAsCurve();
      return (IFMEOCurve)FMEOGeometryTools.Wrap(DotNetSession, (fme.v1_1.IGeometry*)boundary, true);
    }
  }
}
