using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOPoint : FMEOGeometryBase
  {
  internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
    get
      {
      return (fme.v1_1.IGeometry*)fmePoint_;
      }
    }

  internal override FMEOSession DotNetSession
    {
    get
      {
      return dotNetSession_;
      }
    }

  public double X { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
  public double Y { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
  public double Z { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
  public FMEOCoord2D XY { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
  public FMEOCoord3D XYZ { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
  public void Reset(IFMEOPoint point) { throw new NotImplementedException(); }
  public double GetNamedMeasureValue(string measureName) { throw new NotImplementedException(); }
  public double GetDefaultMeasureValue() { throw new NotImplementedException(); }
  public void SetNamedMeasure(string measureName, double measureValue) { throw new NotImplementedException(); }
  public void SetDefaultMeasure(double measureValue) { throw new NotImplementedException(); }
  public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
  public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
  public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
  public bool EqualCoordinates(IFMEOPoint otherPoint, bool checkZCoord) { throw new NotImplementedException(); }
  public void RemoveNamedMeasure(string measureName) { throw new NotImplementedException(); }
  public bool EqualOrientation(IFMEOPoint point) { throw new NotImplementedException(); }

  private void DestroyNative()
    {
    if (ownsNative_)
      {
      Native.Destroy(fmePoint_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePointReference(this);
    fmePoint_ = null;
    }
  }
}
