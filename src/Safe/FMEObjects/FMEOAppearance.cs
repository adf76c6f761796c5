/*
 * Exposes the surface-appearance properties of a native appearance object: alpha, shininess,
 * texture and mapper references, a name, and four named colour channels. Every property forwards
 * directly to fmeAppearance_, and Has methods let callers test for presence before reading. The
 * four colour kinds reach the native side as the strings ambient, diffuse, emissive and specular.
 * All colour reads go through one helper that turns a failed lookup into an exception.
 * DestroyNative follows the same release pattern as the geometry wrappers.
 */
using System;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOAppearance
  {
  public bool HasAlpha()
    {
    return fmeAppearance_->hasAlpha();
    }

  public double GetAlpha()
    {
    return fmeAppearance_->getAlpha();
    }

  public void SetAlpha(double newAlpha)
    {
    fmeAppearance_->setAlpha(newAlpha);
    }

  public bool HasShininess()
    {
    return fmeAppearance_->hasShininess();
    }

  public double GetShininess()
    {
    return fmeAppearance_->getShininess();
    }

  public void SetShininess(double newShininess)
    {
    fmeAppearance_->setShininess(newShininess);
    }

  public bool HasTextureReference()
    {
    return fmeAppearance_->hasTextureReference();
    }

  public uint GetTextureReference()
    {
    return fmeAppearance_->getTextureReference();
    }

  public void SetTextureReference(uint newTextureReference)
    {
    fmeAppearance_->setTextureReference(newTextureReference);
    }

  public bool HasColorAmbient()
    {
    return fmeAppearance_->hasColor("ambient");
    }

  public bool HasColorDiffuse()
    {
    return fmeAppearance_->hasColor("diffuse");
    }

  public bool HasColorEmissive()
    {
    return fmeAppearance_->hasColor("emissive");
    }

  public bool HasColorSpecular()
    {
    return fmeAppearance_->hasColor("specular");
    }

  public double[] GetColorAmbient()
    {
    return Color("ambient");
    }

  public double[] GetColorDiffuse()
    {
    return Color("diffuse");
    }

  public double[] GetColorEmissive()
    {
    return Color("emissive");
    }

  public double[] GetColorSpecular()
    {
    return Color("specular");
    }

  public void SetColorAmbient(double red, double green, double blue)
    {
    // Colour components go to the native object unchanged, and no range is checked here.
    fmeAppearance_->setColor("ambient", red, green, blue);
    }

  public void SetColorDiffuse(double red, double green, double blue)
    {
    fmeAppearance_->setColor("diffuse", red, green, blue);
    }

  public void SetColorEmissive(double red, double green, double blue)
    {
    fmeAppearance_->setColor("emissive", red, green, blue);
    }

  public void SetColorSpecular(double red, double green, double blue)
    {
    fmeAppearance_->setColor("specular", red, green, blue);
    }

  public bool HasName()
    {
    return fmeAppearance_->hasName();
    }

  public string GetName(string encoding)
    {
    return fmeAppearance_->getName();
    }

  public void SetName(String newName, string encoding)
    {
    fmeAppearance_->setName(newName, encoding);
    }

  public void RemoveMapperReference(FMEOMapperType mapperType)
    {
    // The mapper type enum is passed to the native call as its integer value, as in the other
    // mapper methods.
    fmeAppearance_->removeMapperReference((int)mapperType);
    }

  public void RemoveTextureReference()
    {
    fmeAppearance_->removeTextureReference();
    }

  public bool HasMapperReference(FMEOMapperType mapperType)
    {
    return fmeAppearance_->hasMapperReference((int)mapperType);
    }

  public uint GetMapperReference(FMEOMapperType mapperType)
    {
    return fmeAppearance_->getMapperReference((int)mapperType);
    }

  public void SetMapperReference(FMEOMapperType mapperType, uint newMapperReference)
    {
    fmeAppearance_->setMapperReference((int)mapperType, newMapperReference);
    }

  public string GetNameEncoding()
    {
    return fmeAppearance_->getNameEncoding();
    }

  private double[] Color(string kind)
    {
    double[] color;
    // The native lookup fills color and reports success. A false result is raised as the session's
    // native error instead of returning the out value, so callers can test with the matching Has
    // method first.
    if (!fmeAppearance_->getColor(kind, out color))
      {
      throw dotNetSession_.NativeError();
      }
    return color;
    }

  private void DestroyNative()
    {
    // Only an owning wrapper destroys the native appearance. Either way, the wrapper is removed
    // from the geometry tools' appearance registry and the pointer is cleared.
    if (ownsNative_)
      {
      Native.Destroy(fmeAppearance_);
      }
    ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveAppearanceReference(this);
    fmeAppearance_ = null;
    }
  }
}
