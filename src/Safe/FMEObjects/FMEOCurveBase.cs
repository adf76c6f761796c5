using System;

namespace Safe.FMEObjects
{
  internal abstract class FMEOCurveBase : FMEOGeometryBase
  {
    public void GetStartPoint(IFMEOPoint point) { throw new NotImplementedException(); }
    public void GetEndPoint(IFMEOPoint point) { throw new NotImplementedException(); }
    public void Reverse() { throw new NotImplementedException(); }
    public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
    public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
    public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
    public IFMEOLine GetAsLine() { throw new NotImplementedException(); }
    public bool IsClosed2D() { throw new NotImplementedException(); }
    public void Snip(FMEOSnipMeasureType snipMeasureType, bool measure3D, double startLocation, double endLocation) { throw new NotImplementedException(); }
    public void SnipByPoints(IFMEOPoint startPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
    public void RemoveDuplicates(bool checkZCoord) { throw new NotImplementedException(); }
    public void DeleteDefaultMeasure() { throw new NotImplementedException(); }
    public void RemoveNamedMeasure(string measureName) { throw new NotImplementedException(); }
  }
}
