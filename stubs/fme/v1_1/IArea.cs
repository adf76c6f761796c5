// Stand-in for the native engine's area: orientation by the rule given, planarity and convexity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IArea
  {
    private AreaState S { get { return (AreaState)Native.Target(data); } }

    public bool isOriented(int rule) { return S.IsOriented(rule); }
    public void orient(int rule) { S.Orient(rule); }
    public void removeDuplicates(bool checkZ) { S.RemoveDuplicates(checkZ); }
    public void reverse() { S.ReverseAll(); }
    public bool isPlanar(double tolerance, out bool planar) { return Planes.IsPlanar(S, tolerance, out planar); }
    public bool isInPlane(double tolerance, double[] normal, double d) { return Planes.IsInPlane(S, tolerance, normal, d); }
    public double calculateD(double tolerance, double[] normal) { return Planes.CalculateD(S, normal); }
    public bool isConvex() { return S.IsConvex(); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IArea* refineArea(IArea* area, uint options) { return Native.Create<IArea>(RefineArea(Native.Copy(Native.State<AreaState>(area)), options)); }

    /// <summary>
    /// By FMEORefineArea: each boundary refined as a curve is, an ellipse stroked into a polygon
    /// (16), and the area oriented by the right hand rule (32).
    /// </summary>
    private static AreaState RefineArea(AreaState area, uint options)
    {
      DonutState donut = area as DonutState;
      if (donut != null)
      {
        donut.Outer = (SimpleAreaState)RefineArea(donut.Outer, options & ~32u);
        donut.Inners = donut.Inners.Select(i => (SimpleAreaState)RefineArea(i, options & ~32u)).ToList();
      }
      if (area is PolygonState polygon)
        polygon.Boundary = Refine(polygon.Boundary, options);
      if (area is EllipseState ellipse && (options & 16) != 0)
        area = new PolygonState { Boundary = ellipse.BoundaryCurve().ToLine(), Name = area.Name, NameEncoding = area.NameEncoding, Attributes = area.Attributes };
      if ((options & 32) != 0)
        area.Orient(0);
      return area;
    }
  }

  /// <summary>
  /// Orientation is read in the xy plane: the right hand rule (0) is counter-clockwise outer
  /// boundaries and clockwise holes, the left hand rule (1) the opposite.
  /// </summary>
  internal abstract class AreaState : GeometryState
  {
    internal override int ClassicType { get { return 4; } }

    /// <summary>
    /// The boundaries, outer first.
    /// </summary>
    internal abstract IEnumerable<SimpleAreaState> Boundaries();

    internal bool IsOriented(int rule)
    {
      return Boundaries().Select((b, i) => (SignedArea(b.Ring()) > 0) == ((i == 0) == (rule == 0))).All(ok => ok);
    }

    internal void Orient(int rule)
    {
      int i = 0;
      foreach (SimpleAreaState b in Boundaries())
        if ((SignedArea(b.Ring()) > 0) != ((i++ == 0) == (rule == 0)))
          b.ReverseRing();
    }

    internal void ReverseAll()
    {
      foreach (SimpleAreaState b in Boundaries())
        b.ReverseRing();
    }

    internal void RemoveDuplicates(bool checkZ)
    {
      foreach (SimpleAreaState b in Boundaries())
        b.RemoveRingDuplicates(checkZ);
    }

    internal virtual bool IsConvex()
    {
      List<SimpleAreaState> rings = Boundaries().ToList();
      return rings.Count == 1 && Convex(rings[0].Ring());
    }

    /// <summary>
    /// True when every turn along the ring goes the same way.
    /// </summary>
    internal static bool Convex(List<double[]> ring)
    {
      int sign = 0, n = ring.Count;
      if (n > 1 && ring[0][0] == ring[n - 1][0] && ring[0][1] == ring[n - 1][1])
        n--;
      for (int i = 0; i < n; i++)
      {
        double[] a = ring[i], b = ring[(i + 1) % n], c = ring[(i + 2) % n];
        double cross = (b[0] - a[0]) * (c[1] - b[1]) - (b[1] - a[1]) * (c[0] - b[0]);
        if (Math.Abs(cross) < 1e-12)
          continue;
        if (sign != 0 && Math.Sign(cross) != sign)
          return false;
        sign = Math.Sign(cross);
      }
      return true;
    }

    /// <summary>
    /// Point in ring by ray casting, in the xy plane.
    /// </summary>
    internal static bool Inside(double[] p, List<double[]> ring)
    {
      bool inside = false;
      for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
        if ((ring[i][1] > p[1]) != (ring[j][1] > p[1])
            && p[0] < (ring[j][0] - ring[i][0]) * (p[1] - ring[i][1]) / (ring[j][1] - ring[i][1]) + ring[i][0])
          inside = !inside;
      return inside;
    }
  }

  /// <summary>
  /// The plane of a geometry's points: a unit normal n and d with n.p + d = 0.
  /// </summary>
  internal static class Planes
  {
    internal static bool IsPlanar(GeometryState s, double tolerance, out bool planar)
    {
      planar = false;
      if (tolerance <= 0)
        return Native.Fail("The planarity tolerance must be greater than zero");
      planar = IsInPlane(s, tolerance, null, CalculateD(s, null));
      return true;
    }

    internal static bool IsInPlane(GeometryState s, double tolerance, double[] normal, double d)
    {
      double[] n = Normal(s, normal);
      return s.Outline().All(p => Math.Abs(Dot(n, p) + d) <= Math.Max(tolerance, 0));
    }

    internal static double CalculateD(GeometryState s, double[] normal)
    {
      double[] n = Normal(s, normal);
      List<double[]> points = s.Outline().ToList();
      return points.Count == 0 ? 0 : -points.Average(p => Dot(n, p));
    }

    /// <summary>
    /// The normal given, made unit; when none (or zero) is given, the normal of the first three
    /// points that are not in a line.
    /// </summary>
    private static double[] Normal(GeometryState s, double[] given)
    {
      double[] n = given ?? new double[3];
      List<double[]> p = s.Outline().ToList();
      for (int i = 1; i < p.Count && Dot(n, n) == 0; i++)
        for (int j = i + 1; j < p.Count && Dot(n, n) == 0; j++)
        {
          double[] u = { p[i][0] - p[0][0], p[i][1] - p[0][1], p[i][2] - p[0][2] };
          double[] v = { p[j][0] - p[0][0], p[j][1] - p[0][1], p[j][2] - p[0][2] };
          n = new double[] { u[1] * v[2] - u[2] * v[1], u[2] * v[0] - u[0] * v[2], u[0] * v[1] - u[1] * v[0] };
        }
      double length = Math.Sqrt(Dot(n, n));
      return length == 0 ? new double[] { 0, 0, 1 } : n.Select(c => c / length).ToArray();
    }

    private static double Dot(double[] a, double[] b)
    {
      return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
    }
  }
}
