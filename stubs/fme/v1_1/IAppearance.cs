// Stand-in for the native engine's appearance: the rendering properties it was given.
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IAppearance
  {
    private AppearanceState S { get { return (AppearanceState)Native.Target(data); } }

    public bool hasAlpha() { return S.Alpha.HasValue; }
    public double getAlpha() { return S.Alpha ?? 1; }
    public void setAlpha(double alpha) { S.Alpha = alpha; }
    public bool hasShininess() { return S.Shininess.HasValue; }
    public double getShininess() { return S.Shininess ?? 0; }
    public void setShininess(double shininess) { S.Shininess = shininess; }
    public bool hasTextureReference() { return S.Texture.HasValue; }
    public uint getTextureReference() { return S.Texture ?? 0; }
    public void setTextureReference(uint reference) { S.Texture = reference; }
    public void removeTextureReference() { S.Texture = null; }
    public bool hasColor(string kind) { return S.Colors.ContainsKey(kind); }
    public void setColor(string kind, double red, double green, double blue) { S.Colors[kind] = new[] { red, green, blue }; }
    public bool hasName() { return S.Name != null; }
    public string getName() { return S.Name ?? ""; }
    public void setName(string name, string encoding)
    {
      S.Name = name;
      S.NameEncoding = encoding;
    }
    public string getNameEncoding() { return S.NameEncoding ?? ""; }
    public bool hasMapperReference(int mapper) { return S.Mappers.ContainsKey(mapper); }
    public void setMapperReference(int mapper, uint reference) { S.Mappers[mapper] = reference; }
    public void removeMapperReference(int mapper) { S.Mappers.Remove(mapper); }

    public uint getMapperReference(int mapper)
    {
      uint reference;
      return S.Mappers.TryGetValue(mapper, out reference) ? reference : 0;
    }

    public bool getColor(string kind, out double[] color)
    {
      color = S.Colors.ContainsKey(kind) ? (double[])S.Colors[kind].Clone() : null;
      return color != null || Native.Fail("The appearance has no " + kind + " colour");
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IAppearance* createAppearance() { return Native.Create<IAppearance>(new AppearanceState()); }
  }

  internal sealed class AppearanceState : NativeState
  {
    public double? Alpha;
    public double? Shininess;
    public uint? Texture;
    /// <summary>
    /// {red, green, blue} by kind: ambient, diffuse, emissive, specular.
    /// </summary>
    public Dictionary<string, double[]> Colors = new Dictionary<string, double[]>();
    public string Name;
    public string NameEncoding;
    /// <summary>
    /// Mapper references by FMEOMapperType number.
    /// </summary>
    public Dictionary<int, uint> Mappers = new Dictionary<int, uint>();
  }
}
