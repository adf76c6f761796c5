// Stand-in for the native engine's classic geometry processing: a feature's coordinate list, its classic types and the functions on them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal static class Classic
  {
    /// <summary>
    /// A geometry of a classic type (FMEOGeometry number) from a coordinate list.
    /// </summary>
    internal static GeometryState Build(int type, List<double[]> coords, bool dim3)
    {
      switch (type)
      {
        case 0: return new NullState();
        case 1: return Dim(coords.Count == 0 ? new NullState() : (GeometryState)new PointState { P = coords[0] }, dim3);
        case 2: return Dim(new LineState { Points = coords }, dim3);
        case 4: return Dim(new PolygonState { Boundary = new LineState { Points = coords } }, dim3);
        case 8: return Dim(new DonutState { Outer = (PolygonState)Build(4, coords, dim3) }, dim3);
        case 512: return Dim(new AggregateState { Parts = coords.Select(c => Build(1, new List<double[]> { c }, dim3)).ToList() }, dim3);
      }
      Native.Fail("Unknown geometry type " + type);
      return null;
    }

    internal static T Dim<T>(T geometry, bool dim3) where T : GeometryState
    {
      geometry.Dim3 = dim3;
      foreach (GeometryState child in geometry.Children())
        Dim(child, dim3);
      return geometry;
    }

    internal static List<double[]> Copy(IEnumerable<double[]> coords)
    {
      return coords.Select(c => (double[])c.Clone()).ToList();
    }

    /// <summary>
    /// The parts a part iterator walks: a collection's parts (all the way down when flattening),
    /// a donut's rings when splitting donuts, otherwise the geometry itself.
    /// </summary>
    internal static IEnumerable<GeometryState> Parts(GeometryState geometry, bool flatten, bool splitDonuts, bool top)
    {
      if (geometry is NullState)
        return Enumerable.Empty<GeometryState>();
      if (geometry.ClassicType == 512 && (top || flatten))
        return geometry.Children().SelectMany(c => Parts(c, flatten, splitDonuts, false));
      return geometry is DonutState && splitDonuts ? geometry.Children() : new[] { geometry };
    }

    /// <summary>
    /// 0 (right hand rule: outer boundaries counter-clockwise) or 1 (left hand rule).
    /// </summary>
    internal static int Orientation(GeometryState geometry)
    {
      PolygonState polygon = geometry.Tree().OfType<PolygonState>().FirstOrDefault();
      return polygon == null || GeometryState.SignedArea(polygon.Boundary.Stroke()) >= 0 ? 0 : 1;
    }

    internal static void Orient(GeometryState geometry, bool counterClockwise)
    {
      LineState ring = geometry is PolygonState ? ((PolygonState)geometry).Boundary as LineState : null;
      DonutState donut = geometry as DonutState;
      if (ring != null && GeometryState.SignedArea(ring.Points) != 0 && GeometryState.SignedArea(ring.Points) > 0 != counterClockwise)
        ring.Points.Reverse();
      else if (donut != null)
      {
        Orient(donut.Outer, counterClockwise);
        donut.Inners.ForEach(i => Orient(i, !counterClockwise));
      }
      else
        foreach (GeometryState child in geometry.Children())
          Orient(child, counterClockwise);
    }

    /// <summary>
    /// Length of the curves, the perimeter of areas.
    /// </summary>
    internal static double Length(GeometryState geometry)
    {
      return geometry is CurveState ? ((CurveState)geometry).Length(true) : geometry.Children().Sum(Length);
    }

    /// <summary>
    /// Points along an elliptical arc, counter-clockwise from start to end (parametric angles in
    /// degrees), the ellipse turned by rotation degrees about its centre.
    /// </summary>
    internal static List<double[]> Arc(double cx, double cy, double a, double b, int n, double start, double end, double rotation)
    {
      double sweep = end - start <= 0 ? end - start + 360 : end - start, r = rotation * Math.PI / 180;
      List<double[]> points = new List<double[]>();
      for (int i = 0; i < n; i++)
      {
        double t = (start + sweep * i / (n - 1)) * Math.PI / 180, x = a * Math.Cos(t), y = b * Math.Sin(t);
        points.Add(new double[] { cx + x * Math.Cos(r) - y * Math.Sin(r), cy + x * Math.Sin(r) + y * Math.Cos(r), 0 });
      }
      return points;
    }

    /// <summary>
    /// The circle through the first, middle and last points: {centre x, centre y, radius, start
    /// angle, sweep angle} in degrees, the sweep negative when the points run clockwise.
    /// </summary>
    internal static double[] Circle(List<double[]> p)
    {
      double[] a = p[0], b = p[p.Count / 2], c = p[p.Count - 1];
      double d = 2 * (a[0] * (b[1] - c[1]) + b[0] * (c[1] - a[1]) + c[0] * (a[1] - b[1]));
      if (Math.Abs(d) < 1e-12)
        return null;
      double sa = a[0] * a[0] + a[1] * a[1], sb = b[0] * b[0] + b[1] * b[1], sc = c[0] * c[0] + c[1] * c[1];
      double ux = (sa * (b[1] - c[1]) + sb * (c[1] - a[1]) + sc * (a[1] - b[1])) / d;
      double uy = (sa * (c[0] - b[0]) + sb * (a[0] - c[0]) + sc * (b[0] - a[0])) / d;
      Func<double[], double> angle = q => (Math.Atan2(q[1] - uy, q[0] - ux) * 180 / Math.PI + 360) % 360;
      double start = angle(a), toEnd = (angle(c) - start + 360) % 360, toMiddle = (angle(b) - start + 360) % 360;
      return new double[] { ux, uy, Math.Sqrt((a[0] - ux) * (a[0] - ux) + (a[1] - uy) * (a[1] - uy)), start, toMiddle < toEnd ? toEnd : toEnd - 360 };
    }

    /// <summary>
    /// A Catmull-Rom spline through the points, n points a segment; with phantom points it runs
    /// from the first point to the last, otherwise those two only steer it.
    /// </summary>
    internal static List<double[]> Spline(List<double[]> p, int n, bool phantom)
    {
      List<double[]> c = new List<double[]>(p);
      if (phantom)
      {
        c.Insert(0, p[0].Zip(p[1], (u, v) => 2 * u - v).ToArray());
        c.Add(p[p.Count - 1].Zip(p[p.Count - 2], (u, v) => 2 * u - v).ToArray());
      }
      List<double[]> result = new List<double[]>();
      for (int i = 1; i + 2 < c.Count; i++)
        for (int j = 0; j < n; j++)
        {
          double t = (double)j / n;
          result.Add(Enumerable.Range(0, 3).Select(k => 0.5 * (2 * c[i][k] + (c[i + 1][k] - c[i - 1][k]) * t
            + (2 * c[i - 1][k] - 5 * c[i][k] + 4 * c[i + 1][k] - c[i + 2][k]) * t * t
            + (3 * c[i][k] - c[i - 1][k] - 3 * c[i + 1][k] + c[i + 2][k]) * t * t * t)).ToArray());
        }
      result.Add((double[])c[c.Count - 2].Clone());
      return result;
    }

    /// <summary>
    /// A point inside the areas: the middle of the first (or, centralized, the widest) stretch
    /// inside them along the line across the middle of their bounds. Null when there is none.
    /// </summary>
    internal static double[] PointInArea(GeometryState geometry, bool centralize)
    {
      List<List<double[]>> rings = geometry.Tree().OfType<PolygonState>().Select(p => p.Boundary.Stroke()).ToList();
      double[] bounds = geometry.Bounds();
      if (rings.Count == 0 || bounds == null)
        return null;
      double y = (bounds[2] + bounds[3]) / 2;
      List<double> xs = new List<double>();
      foreach (List<double[]> ring in rings)
        for (int i = 0; i < ring.Count; i++)
        {
          double[] a = ring[i], b = ring[(i + 1) % ring.Count];
          if (a[1] > y != b[1] > y)
            xs.Add(a[0] + (y - a[1]) * (b[0] - a[0]) / (b[1] - a[1]));
        }
      xs.Sort();
      int best = -1;
      for (int i = 0; i + 1 < xs.Count; i += 2)
        if (xs[i + 1] > xs[i] && (best < 0 || centralize && xs[i + 1] - xs[i] > xs[best + 1] - xs[best]))
          best = i;
      return best < 0 ? null : new double[] { (xs[best] + xs[best + 1]) / 2, y };
    }

    /// <summary>
    /// Pieces of at most threshold vertices, neighbours sharing their end vertex (points for 1).
    /// </summary>
    internal static AggregateState Chop(List<double[]> coords, int threshold, bool dim3)
    {
      AggregateState pieces = new AggregateState();
      for (int start = 0; start < coords.Count - (threshold > 1 ? 1 : 0); start += Math.Max(1, threshold - 1))
        pieces.Parts.Add(Build(threshold == 1 ? 1 : 2, Copy(coords.Skip(start).Take(threshold)), dim3));
      return Dim(pieces, dim3);
    }

    /// <summary>
    /// The convex hull of circles of the width about each point, stroked every sampleAngle
    /// degrees: a closed counter-clockwise ring.
    /// </summary>
    internal static List<double[]> Buffer(List<double[]> coords, double width, double sampleAngle)
    {
      int steps = (int)Math.Ceiling(360 / sampleAngle);
      List<double[]> points = coords.SelectMany(c => Enumerable.Range(0, steps).Select(k => new double[]
        { c[0] + width * Math.Cos(2 * Math.PI * k / steps), c[1] + width * Math.Sin(2 * Math.PI * k / steps), 0 }))
        .OrderBy(p => p[0]).ThenBy(p => p[1]).ToList();
      List<double[]> hull = new List<double[]>();
      foreach (List<double[]> pass in new[] { points, Enumerable.Reverse(points).ToList() })
      {
        int start = hull.Count;
        foreach (double[] p in pass)
        {
          while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
            hull.RemoveAt(hull.Count - 1);
          hull.Add(p);
        }
        hull.RemoveAt(hull.Count - 1);
      }
      hull.Add((double[])hull[0].Clone());
      return hull;
    }

    internal static double Cross(double[] o, double[] a, double[] b)
    {
      return (a[0] - o[0]) * (b[1] - o[1]) - (a[1] - o[1]) * (b[0] - o[0]);
    }

    /// <summary>
    /// Nests polygons: one inside an odd number of others is a hole of the innermost one that
    /// holds it. Gives the donuts (polygons where nothing is a hole) and the holes.
    /// </summary>
    internal static List<AreaState> Donuts(List<PolygonState> polygons, List<PolygonState> holes)
    {
      List<List<double[]>> rings = polygons.Select(p => p.Boundary.Stroke()).ToList();
      List<int>[] holders = rings.Select((r, i) => Enumerable.Range(0, rings.Count)
        .Where(j => j != i && r.Count > 0 && AreaState.Inside(r[0], rings[j])).ToList()).ToArray();
      Dictionary<int, DonutState> donuts = new Dictionary<int, DonutState>();
      for (int i = 0; i < polygons.Count; i++)
        if (holders[i].Count % 2 == 0)
          donuts[i] = new DonutState { Outer = polygons[i], Dim3 = polygons[i].Dim3 };
      for (int i = 0; i < polygons.Count; i++)
        if (holders[i].Count % 2 == 1)
        {
          donuts[holders[i].First(j => holders[j].Count == holders[i].Count - 1)].Inners.Add(polygons[i]);
          holes.Add(Native.Copy(polygons[i]));
        }
      return donuts.Values.Select(d => d.Inners.Count == 0 ? d.Outer : (AreaState)d).ToList();
    }
  }
}
