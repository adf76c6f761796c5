// Stand-in for the native engine's OGC geometry text and binary forms (WKT, and WKB as hex text).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  /// <summary>
  /// One OGC geometry: its type code (1 point ... 7 collection), its points (point, line) or its
  /// parts (a polygon's rings as lines, a collection's members).
  /// </summary>
  internal sealed class Ogc
  {
    private static readonly string[] Names = { "", "POINT", "LINESTRING", "POLYGON", "MULTIPOINT", "MULTILINESTRING", "MULTIPOLYGON", "GEOMETRYCOLLECTION" };

    internal int Code;
    internal List<double[]> Points = new List<double[]>();
    internal List<Ogc> Parts = new List<Ogc>();
    internal bool Z;

    private static int CodeOf(GeometryState g)
    {
      if (g.ClassicType == 512)
      {
        List<int> codes = g.Children().Select(CodeOf).Distinct().ToList();
        return codes.Count == 1 && codes[0] >= 1 && codes[0] <= 3 ? codes[0] + 3 : 7;
      }
      return g is PointState ? 1 : g is CurveState ? 2 : g is AreaState ? 3 : 0;
    }

    /// <summary>
    /// The OGC form of a geometry; null (with a message) for a kind that has none.
    /// </summary>
    internal static Ogc From(GeometryState g)
    {
      Ogc ogc = new Ogc { Code = CodeOf(g) };
      if (ogc.Code == 0)
        Native.Fail("A " + g.GetType().Name.Replace("State", "").ToLowerInvariant() + " geometry has no OGC form");
      else if (ogc.Code < 3)
        ogc.Points.AddRange(g.Outline());
      else if (ogc.Code == 3)
        foreach (GeometryState ring in g is DonutState ? g.Children() : new[] { g })
          ogc.Parts.Add(new Ogc { Code = 2, Points = Closed(ring.Outline().ToList()) });
      else
        ogc.Parts.AddRange(g.Children().Select(From));
      return ogc.Code == 0 || ogc.Parts.Contains(null) ? null : ogc;
    }

    private static List<double[]> Closed(List<double[]> ring)
    {
      if (ring.Count > 0 && !ring[0].SequenceEqual(ring[ring.Count - 1]))
        ring.Add((double[])ring[0].Clone());
      return ring;
    }

    internal GeometryState ToGeometry()
    {
      List<GeometryState> parts = Parts.Select(p => p.ToGeometry()).ToList();
      switch (Code)
      {
        case 1: return Points.Count == 0 ? new NullState() : new PointState { P = Points[0] };
        case 2: return new LineState { Points = Points };
        case 3:
          List<PolygonState> rings = Parts.Select(r => new PolygonState { Boundary = new LineState { Points = r.Points } }).ToList();
          return rings.Count == 0 ? new NullState() : rings.Count == 1 ? rings[0] : new DonutState { Outer = rings[0], Inners = rings.Skip(1).ToList<SimpleAreaState>() };
        case 4: return new MultiPointState { Parts = parts.OfType<PointState>().ToList() };
        case 5: return new MultiCurveState { Parts = parts.OfType<CurveState>().ToList() };
        case 6: return new MultiAreaState { Parts = parts.OfType<AreaState>().ToList() };
        default: return new AggregateState { Parts = parts };
      }
    }

    internal bool Is3D()
    {
      return Z || Parts.Any(p => p.Is3D());
    }

    private static string Number(double value)
    {
      return value.ToString("R", CultureInfo.InvariantCulture);
    }

    internal void Wkt(StringBuilder text, bool dim3, bool tagged)
    {
      if (tagged)
        text.Append(Names[Code]).Append(dim3 ? " Z " : " ");
      if (Points.Count == 0 && Parts.Count == 0)
      {
        text.Append("EMPTY");
        return;
      }
      text.Append('(');
      if (Code <= 2)
        text.Append(string.Join(", ", Points.Select(p => Number(p[0]) + " " + Number(p[1]) + (dim3 ? " " + Number(p[2]) : ""))));
      for (int i = 0; i < Parts.Count; i++)
      {
        text.Append(i > 0 ? ", " : "");
        Parts[i].Wkt(text, dim3, Code == 7);
      }
      text.Append(')');
    }

    /// <summary>
    /// Reads WKT; text that does not parse throws FormatException.
    /// </summary>
    internal static Ogc ParseWkt(string text)
    {
      List<string> tokens = Regex.Matches(text ?? "", @"[A-Za-z]+|[-+.0-9][-+.0-9eE]*|[(),]|\S").Select(m => m.Value.ToUpperInvariant()).ToList();
      int at = 0;
      Ogc ogc = Tagged(tokens, ref at);
      if (at != tokens.Count)
        throw new FormatException("unexpected '" + tokens[at] + "'");
      return ogc;
    }

    private static string Next(List<string> tokens, ref int at, string expected = null)
    {
      if (at >= tokens.Count || expected != null && tokens[at] != expected)
        throw new FormatException(at >= tokens.Count ? "the text ends early" : "'" + expected + "' expected, not '" + tokens[at] + "'");
      return tokens[at++];
    }

    private static Ogc Tagged(List<string> tokens, ref int at)
    {
      string name = Next(tokens, ref at);
      int code = Array.IndexOf(Names, name);
      if (code < 1)
        throw new FormatException("unknown geometry '" + name + "'");
      bool z = at < tokens.Count && tokens[at] == "Z";
      at += z ? 1 : 0;
      bool empty = at < tokens.Count && tokens[at] == "EMPTY";
      Ogc ogc = empty ? new Ogc { Code = code } : Body(tokens, ref at, code);
      at += empty ? 1 : 0;
      ogc.Z |= z;
      return ogc;
    }

    private static Ogc Body(List<string> tokens, ref int at, int code)
    {
      Ogc ogc = new Ogc { Code = code };
      Next(tokens, ref at, "(");
      do
      {
        if (code <= 2 || code == 4 && tokens[at] != "(")
        {
          List<double> values = new List<double>();
          while (at < tokens.Count && tokens[at] != "," && tokens[at] != ")")
            values.Add(double.Parse(Next(tokens, ref at), NumberStyles.Float, CultureInfo.InvariantCulture));
          if (values.Count < 2 || values.Count > 3)
            throw new FormatException("a coordinate has " + values.Count + " values");
          double[] c = { values[0], values[1], values.Count > 2 ? values[2] : 0 };
          ogc.Z |= values.Count > 2;
          if (code == 4)
            ogc.Parts.Add(new Ogc { Code = 1, Points = { c }, Z = values.Count > 2 });
          else
            ogc.Points.Add(c);
        }
        else
          ogc.Parts.Add(code == 7 ? Tagged(tokens, ref at) : Body(tokens, ref at, code == 3 ? 2 : code - 3));
      }
      while (Next(tokens, ref at) == ",");
      if (tokens[at - 1] != ")")
        throw new FormatException("')' expected, not '" + tokens[at - 1] + "'");
      return ogc;
    }

    internal void Wkb(BinaryWriter writer, bool dim3)
    {
      writer.Write((byte)1);
      writer.Write((uint)(Code + (dim3 ? 1000 : 0)));
      if (Code == 1)
        Coordinates(writer, Points.Count == 0 ? new[] { new[] { double.NaN, double.NaN, double.NaN } } : Points, dim3, false);
      else if (Code == 2)
        Coordinates(writer, Points, dim3, true);
      else
      {
        writer.Write(Parts.Count);
        foreach (Ogc part in Parts)
          if (Code == 3)
            Coordinates(writer, part.Points, dim3, true);
          else
            part.Wkb(writer, dim3);
      }
    }

    private static void Coordinates(BinaryWriter writer, IList<double[]> points, bool dim3, bool counted)
    {
      if (counted)
        writer.Write(points.Count);
      foreach (double[] p in points)
        for (int i = 0; i < (dim3 ? 3 : 2); i++)
          writer.Write(p[i]);
    }

    /// <summary>
    /// Reads WKB of either byte order, 2D or ISO 3D, from bytes[at]; bytes that do not parse throw.
    /// </summary>
    internal static Ogc ParseWkb(byte[] bytes, int[] at)
    {
      bool little = bytes[at[0]++] == 1;
      Func<int, ReadOnlySpan<byte>> take = n => bytes.AsSpan((at[0] += n) - n, n);
      Func<int> count = () => little ? BinaryPrimitives.ReadInt32LittleEndian(take(4)) : BinaryPrimitives.ReadInt32BigEndian(take(4));
      int type = count();
      bool dim3 = type / 1000 == 1;
      Ogc ogc = new Ogc { Code = type % 1000, Z = dim3 };
      if (ogc.Code < 1 || ogc.Code > 7 || type / 1000 > 1)
        throw new FormatException("unknown WKB geometry type " + type);
      Func<double[]> point = () => Enumerable.Range(0, 3).Select(i => i == 2 && !dim3 ? 0
        : little ? BinaryPrimitives.ReadDoubleLittleEndian(take(8)) : BinaryPrimitives.ReadDoubleBigEndian(take(8))).ToArray();
      if (ogc.Code == 1)
        ogc.Points.Add(point());
      else if (ogc.Code == 2)
        ogc.Points.AddRange(Enumerable.Range(0, count()).Select(i => point()).ToList());
      else
        for (int n = count(), i = 0; i < n; i++)
          ogc.Parts.Add(ogc.Code == 3 ? new Ogc { Code = 2, Points = Enumerable.Range(0, count()).Select(k => point()).ToList() } : ParseWkb(bytes, at));
      if (ogc.Code == 1 && double.IsNaN(ogc.Points[0][0]))
        ogc.Points.Clear();
      return ogc;
    }
  }
}
