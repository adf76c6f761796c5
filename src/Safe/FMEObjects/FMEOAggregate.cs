using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOAggregate : FMEOGeometryBase
  {
  internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
    get
      {
      return (fme.v1_1.IGeometry*)fmeAggregate_;
      }
    }

  internal override FMEOSession DotNetSession
    {
    get
      {
      return dotNetSession_;
      }
    }

  public int NoOfParts { get { throw new NotImplementedException(); } }
  public bool IsAMulti { get { throw new NotImplementedException(); } }
  public bool IsSimpleAggregate { get { throw new NotImplementedException(); } }
  public void AppendPart(IFMEOGeometry geometry) { throw new NotImplementedException(); }
  public void AppendPartInLocalCoordinates(IFMEOGeometry geometry) { throw new NotImplementedException(); }
  public IFMEOGeometry GetPartAt(uint index) { throw new NotImplementedException(); }
  public IFMEOGeometry GetPartAtInLocalCoordinates(uint index) { throw new NotImplementedException(); }
  public IFMEOGeometry RemoveLastPart() { throw new NotImplementedException(); }
  public void ResolvePartDefaults() { throw new NotImplementedException(); }
  public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
  public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
  public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
  public IFMEOGeometryIterator GetIterator() { throw new NotImplementedException(); }
  public bool GetMultipleGeometryFlag() { throw new NotImplementedException(); }
  public void SetMultipleGeometryFlag(bool isMultipleGeometry) { throw new NotImplementedException(); }
  public bool HasGeometryInstance(bool recursive) { throw new NotImplementedException(); }
  public void SetGeometryDefinitionReference(int gdReference) { throw new NotImplementedException(); }
  public int GetGeometryDefinitionReference() { throw new NotImplementedException(); }
  public void SetGeometryInstanceLocalOrigin(double x, double y, double z) { throw new NotImplementedException(); }
  public FMEOCoord3D GetGeometryInstanceLocalOrigin() { throw new NotImplementedException(); }
  public double[,] GetGeometryInstanceMatrix() { throw new NotImplementedException(); }
  public void SetGeometryInstanceMatrix(double[, ] matrix) { throw new NotImplementedException(); }
  public void SetAppearanceReference(uint appearanceRef, bool front) { throw new NotImplementedException(); }
  public uint GetAppearanceReference(bool front) { throw new NotImplementedException(); }
  public double[,] TransformationMatrix { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
  public bool HasTransformationMatrix() { throw new NotImplementedException(); }
  public void RemoveTransformationMatrix() { throw new NotImplementedException(); }

  private void DestroyNative()
    {
    if (ownsNative_)
      {
      Native.Destroy(fmeAggregate_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveAggregateReference(this);
    fmeAggregate_ = null;
    }
  }
}
