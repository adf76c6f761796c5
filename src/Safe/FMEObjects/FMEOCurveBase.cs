/*
 * Shared base for curve geometries such as arcs. The subclass supplies the native geometry, and
 * this class casts it to a native curve for endpoints, reversal, snipping, duplicate removal, line
 * conversion and measure removal. Scaling, rotation and offset use the generic geometry view
 * instead.
 */
namespace Safe.FMEObjects
{
  internal abstract unsafe class FMEOCurveBase : FMEOGeometryBase
  {
    private fme.v1_1.ICurve* NativeCurve
    {
      get { return (fme.v1_1.ICurve*)NativeFMEGeometry; }
    }

    public void GetStartPoint(IFMEOPoint point)
    {
      // The endpoint is written into the native object of the supplied point, so the caller must
      // pass an existing point wrapper.
      Check(NativeCurve->getStartPoint(NativePoint(point, "GetStartPoint")));
    }

    public void GetEndPoint(IFMEOPoint point)
    {
      Check(NativeCurve->getEndPoint(NativePoint(point, "GetEndPoint")));
    }

    public void Reverse()
    {
      NativeCurve->reverse();
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
      NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
      NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public IFMEOLine GetAsLine()
    {
      // The line conversion yields a new native line owned by the returned wrapper.
      return new FMEOLine(DotNetSession, NativeCurve->getAsLine(), true);
    }

    public bool IsClosed2D()
    {
      return NativeCurve->isClosed2D();
    }

    public void Snip(FMEOSnipMeasureType snipMeasureType, bool measure3D, double startLocation, double endLocation)
    {
      // The snip measure type crosses to the native side as its integer value, alongside the two
      // locations.
      Check(NativeCurve->snip((int)snipMeasureType, measure3D, startLocation, endLocation));
    }

    public void SnipByPoints(IFMEOPoint startPoint, IFMEOPoint endPoint)
    {
      Check(NativeCurve->snipByPoints(NativePoint(startPoint, "SnipByPoints"), NativePoint(endPoint, "SnipByPoints")));
    }

    public void RemoveDuplicates(bool checkZCoord)
    {
      NativeCurve->removeDuplicates(checkZCoord);
    }

    public void DeleteDefaultMeasure()
    {
      NativeFMEGeometry->removeMeasure("");
    }

    public void RemoveNamedMeasure(string measureName)
    {
      NativeFMEGeometry->removeMeasure(measureName);
    }
  }
}
