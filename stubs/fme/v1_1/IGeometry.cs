// Stand-in for the native engine's geometry: what every kind keeps (name, attributes, measures, dimension) and the plain math they share.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  internal unsafe partial struct IGeometry
  {
    private GeometryState S { get { return (GeometryState)Native.Target(data); } }

    /// <summary>
    /// The kind's FMEOGeometryClass number (the wrapping factory switches on it).
    /// </summary>
    public int getGeometryClass() { return S.GeometryClass; }
    public int getClassicType() { return S.ClassicType; }
    public bool bounds(IPoint* min, IPoint* max)
    {
      double[] b = S.Bounds();
      if (b == null)
        return Native.Fail("The geometry has no coordinates");
      Native.State<PointState>(min).Set(new[] { b[0], b[2], b[4] }, S.Is3D());
      Native.State<PointState>(max).Set(new[] { b[1], b[3], b[5] }, S.Is3D());
      return true;
    }
    public bool boundingBox(out double[] box)
    {
      bool ok = boundingCube(out box);
      box = ok ? box.Take(4).ToArray() : null;
      return ok;
    }
    public bool boundingCube(out double[] cube)
    {
      cube = S.Bounds();
      return cube != null || Native.Fail("The geometry has no coordinates");
    }
    public bool is3D() { return S.Is3D(); }
    public void force2D() { S.SetDimension(false, 0); }
    public void force3D(double z) { S.SetDimension(true, z); }
    public double getArea() { return S.Area(); }
    public bool isCollection() { return S.ClassicType == 512; }

    /// <summary>
    /// Transforms in place; a 2D geometry stays 2D.
    /// </summary>
    public void matrixTransform(double[] m)
    {
      bool dim3 = S.Is3D();
      S.Transform(m);
      if (!dim3)
        S.SetDimension(false, 0);
    }
    public void offset(IPoint* by)
    {
      double[] p = Native.State<PointState>(by).P;
      matrixTransform(GeometryState.OffsetMatrix(p[0], p[1], p[2]));
    }
    public void scale(double x, double y, double z) { matrixTransform(GeometryState.ScaleMatrix(x, y, z)); }
    public void rotate2D(IPoint* center, double radians)
    {
      double[] c = Native.State<PointState>(center).P;
      matrixTransform(GeometryState.RotateMatrix(c[0], c[1], radians * 180 / Math.PI));
    }

    public void getMeasureNames(StringCollection names) { names.AddRange(S.MeasureNames().Where(n => n != "").ToArray()); }
    public void clearMeasures() { foreach (GeometryState g in S.Tree()) g.Measures.Clear(); }
    public bool hasMeasures() { return S.MeasureNames().Any(); }
    public bool measureExists(string name) { return S.MeasureNames().Contains(name); }
    public void removeMeasure(string name) { foreach (GeometryState g in S.Tree()) g.Measures.Remove(name); }

    public bool hasName() { return S.Name != null; }
    public string getName(string encoding) { return S.Name ?? ""; }
    public void setName(string name, string encoding)
    {
      S.Name = name;
      S.NameEncoding = encoding;
    }
    public void deleteName() { setName(null, null); }
    public string getNameEncoding() { return S.NameEncoding ?? ""; }
    public void copyNameFromGeometry(IGeometry* source)
    {
      GeometryState g = Native.State<GeometryState>(source);
      setName(g.Name, g.NameEncoding);
    }

    public void getAttributeNames(StringCollection names) { names.AddRange(S.Attributes.Names().ToArray()); }
    public void removeAttributes(string regExp) { S.Attributes.Values.RemoveAll(v => Regex.IsMatch(v.Name, regExp ?? "")); }
    public void copyAttributesFromGeometry(IGeometry* source, bool overwrite, string regExp, string prefix) { Native.State<GeometryState>(source).Attributes.CopyTo(S.Attributes, overwrite, regExp, prefix); }
    public void copyAttributesFromFeature(IFeature* source, bool overwrite, string regExp, string prefix) { Native.State<FeatureState>(source).Attributes.CopyTo(S.Attributes, overwrite, regExp, prefix); }
    public void copyAttributesToFeature(IFeature* dest, bool overwrite, string regExp, string prefix) { S.Attributes.CopyTo(Native.State<FeatureState>(dest).Attributes, overwrite, regExp, prefix); }
    public void copyAttributeListFromFeature(IFeature* source, bool overwrite, StringCollection names, string prefix)
    {
      copyAttributesFromFeature(source, overwrite, "^(" + string.Join("|", names.Cast<string>().Select(Regex.Escape)) + ")$", prefix);
    }

    /// <summary>
    /// Whether the geometry has the attribute.
    /// </summary>
    public bool getAttribute(string name) { return S.Attributes.Find(name) != null; }
    public bool getAttributeAs(string name, int type, out object value) { return S.Attributes.Get(name, type, out value); }
    public void setAttribute(string name, int type, object value, string encoding) { S.Attributes.Set(name, type, value, encoding); }
    public int getAttributeType(string name)
    {
      AttributeValue a = S.Attributes.Find(name);
      return a == null ? 0 : a.Type;
    }
    public void getAttributeNullMissingAndType(string name, out bool isNull, out bool isMissing, out int type)
    {
      AttributeValue a = S.Attributes.Find(name);
      isMissing = a == null;
      isNull = a != null && a.IsNull;
      type = a == null ? 0 : a.Type;
    }
    public bool getAttributeEncoding(string name, out string encoding)
    {
      AttributeValue a = S.Attributes.Find(name);
      encoding = a == null ? null : a.Encoding ?? "";
      return a != null || Native.Fail("Attribute '" + name + "' is missing");
    }
  }

  /// <summary>
  /// A feature's geometry: the feature keeps the state it is given and hands out its one address.
  /// </summary>
  internal unsafe partial struct IFeature
  {
    public IGeometry* getGeometry() { return Native.Create<IGeometry>(S.Geometry); }
    public void setGeometry(IGeometry* geometry) { S.Geometry = Native.State<GeometryState>(geometry); }
    public IGeometry* removeGeometry()
    {
      GeometryState geometry = S.Geometry;
      S.Geometry = new NullState();
      return Native.Create<IGeometry>(geometry);
    }
  }

  /// <summary>
  /// Base of every geometry kind's state. Coordinates are {x, y, z} arrays, z 0 while the
  /// geometry is 2D; measures are kept per vertex by name, the default measure under "".
  /// </summary>
  internal abstract class GeometryState : NativeState
  {
    public string Name;
    public string NameEncoding;
    public AttributeStore Attributes = new AttributeStore();
    public Dictionary<string, List<double>> Measures = new Dictionary<string, List<double>>();
    public bool Dim3;

    internal abstract int GeometryClass { get; }

    /// <summary>
    /// The FMEOGeometry number of the classic type.
    /// </summary>
    internal virtual int ClassicType { get { return 0; } }

    /// <summary>
    /// The coordinates this geometry stores itself, to read or change in place.
    /// </summary>
    internal virtual IEnumerable<double[]> OwnCoords() { return Enumerable.Empty<double[]>(); }

    /// <summary>
    /// The geometries it is made of.
    /// </summary>
    internal virtual IEnumerable<GeometryState> Children() { return Enumerable.Empty<GeometryState>(); }

    /// <summary>
    /// Points that bound the geometry: its coordinates, with curves stroked.
    /// </summary>
    internal virtual IEnumerable<double[]> Outline()
    {
      return OwnCoords().Concat(Children().SelectMany(c => c.Outline()));
    }

    internal virtual double Area()
    {
      return Children().Sum(c => c.Area());
    }

    /// <summary>
    /// Applies a 3x4 affine matrix, rows first: x' = m[0]x + m[1]y + m[2]z + m[3], and so on.
    /// </summary>
    internal virtual void Transform(double[] m)
    {
      foreach (double[] c in OwnCoords())
        Apply(m, c);
      foreach (GeometryState child in Children())
        child.Transform(m);
    }

    /// <summary>
    /// This geometry and every one it is made of, at any depth.
    /// </summary>
    internal IEnumerable<GeometryState> Tree()
    {
      return new[] { this }.Concat(Children().SelectMany(c => c.Tree()));
    }

    internal IEnumerable<string> MeasureNames()
    {
      return Tree().SelectMany(g => g.Measures.Keys).Distinct();
    }

    internal virtual bool Is3D()
    {
      return Dim3 || Children().Any(c => c.Is3D());
    }

    /// <summary>
    /// Makes the geometry 2D (z 0) or 3D (z given to the coordinates that had none).
    /// </summary>
    internal virtual void SetDimension(bool dim3, double z)
    {
      foreach (double[] c in OwnCoords())
        c[2] = !dim3 ? 0 : Dim3 ? c[2] : z;
      Dim3 = dim3;
      foreach (GeometryState child in Children())
        child.SetDimension(dim3, z);
    }

    /// <summary>
    /// {minX, maxX, minY, maxY, minZ, maxZ}; null when there are no coordinates.
    /// </summary>
    internal double[] Bounds()
    {
      double[] b = null;
      foreach (double[] c in Outline())
      {
        if (b == null)
          b = new double[] { c[0], c[0], c[1], c[1], c[2], c[2] };
        for (int i = 0; i < 3; i++)
        {
          b[2 * i] = Math.Min(b[2 * i], c[i]);
          b[2 * i + 1] = Math.Max(b[2 * i + 1], c[i]);
        }
      }
      return b;
    }

    internal static void Apply(double[] m, double[] c)
    {
      double x = c[0], y = c[1], z = c[2];
      c[0] = m[0] * x + m[1] * y + m[2] * z + m[3];
      c[1] = m[4] * x + m[5] * y + m[6] * z + m[7];
      c[2] = m[8] * x + m[9] * y + m[10] * z + m[11];
    }

    /// <summary>
    /// The stand-in's tolerance for coordinates that should meet, such as an arc's computed end points.
    /// </summary>
    internal const double Tolerance = 1e-9;

    internal static bool Same(double[] a, double[] b, bool checkZ)
    {
      return Math.Abs(a[0] - b[0]) <= Tolerance && Math.Abs(a[1] - b[1]) <= Tolerance
        && (!checkZ || Math.Abs(a[2] - b[2]) <= Tolerance);
    }

    /// <summary>
    /// The matrix that applies b, then a.
    /// </summary>
    internal static double[] Compose(double[] a, double[] b)
    {
      double[] m = new double[12];
      for (int i = 0; i < 3; i++)
        for (int j = 0; j < 4; j++)
          m[4 * i + j] = a[4 * i] * b[j] + a[4 * i + 1] * b[4 + j] + a[4 * i + 2] * b[8 + j] + (j == 3 ? a[4 * i + 3] : 0);
      return m;
    }

    internal static double[] OffsetMatrix(double dx, double dy, double dz)
    {
      return new double[] { 1, 0, 0, dx, 0, 1, 0, dy, 0, 0, 1, dz };
    }

    internal static double[] ScaleMatrix(double sx, double sy, double sz)
    {
      return new double[] { sx, 0, 0, 0, 0, sy, 0, 0, 0, 0, sz, 0 };
    }

    /// <summary>
    /// Rotation in the xy plane by degrees, counter-clockwise about (cx, cy).
    /// </summary>
    internal static double[] RotateMatrix(double cx, double cy, double degrees)
    {
      double r = degrees * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
      return new double[] { cos, -sin, 0, cx - cos * cx + sin * cy, sin, cos, 0, cy - sin * cx - cos * cy, 0, 0, 1, 0 };
    }

    /// <summary>
    /// Signed area of a ring by the shoelace rule: positive when counter-clockwise.
    /// </summary>
    internal static double SignedArea(IList<double[]> ring)
    {
      double sum = 0;
      for (int i = 0; i < ring.Count; i++)
      {
        double[] a = ring[i], b = ring[(i + 1) % ring.Count];
        sum += a[0] * b[1] - b[0] * a[1];
      }
      return sum / 2;
    }
  }
}
