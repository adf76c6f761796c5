using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOAppearance
  {
  public bool HasAlpha() { throw new NotImplementedException(); }
  public double GetAlpha() { throw new NotImplementedException(); }
  public void SetAlpha(double newAlpha) { throw new NotImplementedException(); }
  public bool HasShininess() { throw new NotImplementedException(); }
  public double GetShininess() { throw new NotImplementedException(); }
  public void SetShininess(double newShininess) { throw new NotImplementedException(); }
  public bool HasTextureReference() { throw new NotImplementedException(); }
  public uint GetTextureReference() { throw new NotImplementedException(); }
  public void SetTextureReference(uint newTextureReference) { throw new NotImplementedException(); }
  public bool HasColorAmbient() { throw new NotImplementedException(); }
  public bool HasColorDiffuse() { throw new NotImplementedException(); }
  public bool HasColorEmissive() { throw new NotImplementedException(); }
  public bool HasColorSpecular() { throw new NotImplementedException(); }
  public double[] GetColorAmbient() { throw new NotImplementedException(); }
  public double[] GetColorDiffuse() { throw new NotImplementedException(); }
  public double[] GetColorEmissive() { throw new NotImplementedException(); }
  public double[] GetColorSpecular() { throw new NotImplementedException(); }
  public void SetColorAmbient(double red, double green, double blue) { throw new NotImplementedException(); }
  public void SetColorDiffuse(double red, double green, double blue) { throw new NotImplementedException(); }
  public void SetColorEmissive(double red, double green, double blue) { throw new NotImplementedException(); }
  public void SetColorSpecular(double red, double green, double blue) { throw new NotImplementedException(); }
  public bool HasName() { throw new NotImplementedException(); }
  public string GetName(string encoding) { throw new NotImplementedException(); }
  public void SetName(String newName, string encoding) { throw new NotImplementedException(); }
  public void RemoveMapperReference(FMEOMapperType mapperType) { throw new NotImplementedException(); }
  public void RemoveTextureReference() { throw new NotImplementedException(); }
  public bool HasMapperReference(FMEOMapperType mapperType) { throw new NotImplementedException(); }
  public uint GetMapperReference(FMEOMapperType mapperType) { throw new NotImplementedException(); }
  public void SetMapperReference(FMEOMapperType mapperType, uint newMapperReference) { throw new NotImplementedException(); }
  public string GetNameEncoding() { throw new NotImplementedException(); }

  private void DestroyNative()
    {
    if (ownsNative_)
      {
      Native.Destroy(fmeAppearance_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveAppearanceReference(this);
    fmeAppearance_ = null;
    }
  }
}
