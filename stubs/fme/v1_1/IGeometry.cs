// Stand-in for the native engine's geometry: what every kind keeps (name, attributes, measures, dimension) and the plain math they share.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IGeometry
  {
    private GeometryState S { get { return (GeometryState)Native.Target(data); } }

    /// <summary>
    /// The kind's FMEOGeometryClass number (the wrapping factory switches on it).
    /// </summary>
    public int getGeometryClass() { return S.GeometryClass; }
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
