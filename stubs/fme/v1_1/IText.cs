// Stand-in for the native engine's text: a location, a string and its encoding, a size and a rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IText
  {
    private TextState S { get { return (TextState)Native.Target(data); } }

    public IGeometry* getLocation() { return Native.Create<IGeometry>(S.Location); }
    public void setLocation(IGeometry* location) { S.Location = Native.State<GeometryState>(location); }
    public double getTextRotation() { return S.Rotation; }
    public void setTextRotation(double rotation) { S.Rotation = rotation; }
    public double getTextSize() { return S.Size; }
    public void setTextSize(double size) { S.Size = size; }
    public string getTextString() { return S.String; }
    public void setTextString(string text) { S.String = text; }
    public void scale(double x, double y, double z, bool scaleText) { TextState.Scale(S, new[] { S }, x, y, z, scaleText); }

    public IPoint* getLocationAsPoint()
    {
      if (!(S.Location is PointState))
        Native.Fail("The text's location is not a point");
      return Native.Create<IPoint>(S.Location as PointState);
    }

    /// <summary>
    /// Takes the other text's location, string, encoding, size and rotation (copies of them).
    /// </summary>
    public void reset(IText* text)
    {
      TextState other = Native.Copy(Native.State<TextState>(text));
      S.Location = other.Location;
      S.String = other.String;
      S.Encoding = other.Encoding;
      S.Size = other.Size;
      S.Rotation = other.Rotation;
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IText* createTextByLocationEncoded(IGeometry* location, string text, string encoding, double size, double rotation)
    {
      return Native.Create<IText>(new TextState { Location = Native.State<GeometryState>(location), String = text, Encoding = encoding, Size = size, Rotation = rotation });
    }

    public IGeometry* extractTextLocation(IText* text)
    {
      return Native.Create<IGeometry>(Native.Copy(Native.State<TextState>(text).Location));
    }
  }

  /// <summary>
  /// Rotation in degrees; it turns with the text when the text is rotated.
  /// </summary>
  internal sealed class TextState : GeometryState
  {
    public GeometryState Location;
    public string String = "";
    public string Encoding;
    public double Size;
    public double Rotation;

    internal override int GeometryClass { get { return 13; } }
    internal override int ClassicType { get { return 1; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Location == null ? Enumerable.Empty<GeometryState>() : new[] { Location };
    }

    internal override void Transform(double[] m)
    {
      base.Transform(m);
      Rotation += Math.Atan2(m[4], m[0]) * 180 / Math.PI;
    }

    /// <summary>
    /// Scales the geometry, and the sizes of its texts by the y factor when scaleText is set.
    /// </summary>
    internal static void Scale(GeometryState s, IEnumerable<TextState> texts, double x, double y, double z, bool scaleText)
    {
      s.Transform(ScaleMatrix(x, y, z));
      if (scaleText)
        foreach (TextState text in texts)
          text.Size *= Math.Abs(y);
    }
  }
}
