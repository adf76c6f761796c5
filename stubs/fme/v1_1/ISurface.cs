// Stand-in for the native engine's surface: its sides and their appearances, orientation, planarity, and the 3D math that surfaces and solids share.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace fme.v1_1
{
  internal unsafe partial struct ISurface
  {
    private SurfaceState S { get { return (SurfaceState)Native.Target(data); } }

    public IMultiCurve* asWireframe() { return Surfaces.Wireframe(S.Faces().SelectMany(f => f.World())); }
    public IFaceIterator* faceIterator() { return Native.Create<IFaceIterator>(new PartsWalkState(S.Faces())); }
    public bool isPlanar(double tolerance) { return Surfaces.IsPlanar(S.Faces(), tolerance); }
    public bool isInPlane(double tolerance, double[] normal, double d) { return Surfaces.IsInPlane(S.Faces(), tolerance, normal, d); }
    public bool calculateD(double tolerance, double[] normal, out double d) { return Surfaces.CalculateD(S.Faces(), tolerance, normal, out d); }
    public bool sideExists(bool front) { return S.Side(front).Exists; }
    public bool hasAppearanceReference(bool front) { return S.Side(front).Appearance != 0; }
    public void setAppearanceReference(int reference, bool front) { S.SetAppearance(reference, front); }
    public void reverse() { S.Reverse(); }
    public void reorient()
    {
      S.Reverse();
      S.SwapSides();
    }
    public bool applyAndClearQ() { return S.ApplyAndClearQ(); }
    public void orient() { S.Orient(true); }
    public bool isOriented() { return S.Orient(false); }
    public uint numParts() { return (uint)S.NumParts; }

    public bool getAppearanceReference(bool front, out int reference)
    {
      reference = S.Side(front).Appearance;
      return S.Side(front).Exists || Surfaces.NoSide(front);
    }

    public bool deleteSide(bool front)
    {
      if (!S.Side(front).Exists)
        return Surfaces.NoSide(front);
      S.DeleteSide(front);
      return true;
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    /// <summary>
    /// The front half keeps the front side; the back half keeps the back side, turned to face
    /// the other way so that it becomes its front.
    /// </summary>
    public bool splitDoubleSidedSurface(ISurface* surface, ISurface* frontSide, ISurface* backSide)
    {
      SurfaceState source = Native.State<SurfaceState>(surface), front = Native.State<SurfaceState>(frontSide), back = Native.State<SurfaceState>(backSide);
      if (!source.Front.Exists || !source.Back.Exists)
        return Native.Fail("The surface is not double-sided");
      if (front.GetType() != source.GetType() || back.GetType() != source.GetType())
        return Native.Fail("The front and back surfaces must be of the double-sided surface's kind");
      Surfaces.Assign(front, Native.Copy(source));
      Surfaces.Assign(back, Native.Copy(source));
      front.DeleteSide(false);
      back.DeleteSide(true);
      back.Reverse();
      back.SwapSides();
      return true;
    }
  }

  /// <summary>
  /// One side of a surface: whether it exists and its appearance reference (0 for none).
  /// </summary>
  internal sealed class SurfaceSide
  {
    public bool Exists;
    public int Appearance;

    internal SurfaceSide Copy() { return (SurfaceSide)MemberwiseClone(); }
  }

  /// <summary>
  /// Base of every surface kind. The front side exists from the start; the back side once it is
  /// given an appearance.
  /// </summary>
  internal abstract class SurfaceState : GeometryState
  {
    public SurfaceSide Front = new SurfaceSide { Exists = true };
    public SurfaceSide Back = new SurfaceSide();

    protected SurfaceState()
    {
      Dim3 = true;
    }

    internal SurfaceSide Side(bool front) { return front ? Front : Back; }

    /// <summary>
    /// The faces it is made of, in world coordinates, carrying the sides that apply to them.
    /// </summary>
    internal abstract IEnumerable<FaceState> Faces();

    internal abstract void Reverse();

    internal virtual int NumParts { get { return 1; } }

    internal virtual bool ApplyAndClearQ() { return false; }

    /// <summary>
    /// Makes the parts run their shared edges in opposite directions (when apply is true); true
    /// when they already did.
    /// </summary>
    internal virtual bool Orient(bool apply) { return true; }

    internal virtual void SwapSides()
    {
      SurfaceSide front = Front;
      Front = Back;
      Back = front;
    }

    internal virtual void DeleteSide(bool front)
    {
      if (front)
        Front = new SurfaceSide();
      else
        Back = new SurfaceSide();
    }

    internal void SetAppearance(int reference, bool front)
    {
      Side(front).Exists = true;
      Side(front).Appearance = reference;
    }

    internal override IEnumerable<double[]> Outline()
    {
      return Faces().SelectMany(f => f.World().SelectMany(r => r));
    }

    internal override double Area()
    {
      return Faces().Sum(f => f.PlaneArea());
    }
  }

  /// <summary>
  /// The plain 3D math of surfaces and solids: rings, normals, planes, triangles.
  /// </summary>
  internal static unsafe class Surfaces
  {
    /// <summary>
    /// The triangles of every face of a geometry; null (failed) when a face cannot be fanned.
    /// </summary>
    internal static List<FaceState> Triangulate(GeometryState g)
    {
      List<FaceState> all = new List<FaceState>();
      foreach (List<FaceState> triangles in FacesOf(g).Select(Triangles))
      {
        if (triangles == null)
          return null;
        all.AddRange(triangles);
      }
      return all;
    }

    internal static bool NoSide(bool front)
    {
      return Native.Fail("The " + (front ? "front" : "back") + " side of the surface does not exist");
    }

    internal static void Default(SurfaceSide side, SurfaceSide from)
    {
      if (side.Appearance == 0 && from.Appearance != 0)
      {
        side.Exists = true;
        side.Appearance = from.Appearance;
      }
    }

    internal static IMultiCurve* Wireframe(IEnumerable<List<double[]>> rings)
    {
      MultiCurveState wires = new MultiCurveState { Dim3 = true };
      foreach (List<double[]> ring in rings)
        wires.Parts.Add(new LineState { Points = ring, Dim3 = true });
      return Native.Create<IMultiCurve>(wires);
    }

    /// <summary>
    /// A copy of the points, closed in 3D by a FMEOCloseCurve3D mode: 0 moves both ends to their
    /// middle, 1 adds the first point at the end, 2 averages the z of ends that meet in xy and
    /// otherwise adds the first point.
    /// </summary>
    internal static List<double[]> Ring(IEnumerable<double[]> points, int mode)
    {
      List<double[]> ring = points.Select(p => (double[])p.Clone()).ToList();
      if (ring.Count == 0)
        return ring;
      double[] first = ring[0], last = ring[ring.Count - 1];
      bool meetXY = GeometryState.Same(first, last, false);
      if (GeometryState.Same(first, last, true))
        return ring;
      if (mode == 1 || (mode == 2 && !meetXY))
        ring.Add((double[])first.Clone());
      else
        for (int i = mode == 0 ? 0 : 2; i < 3; i++)
          first[i] = last[i] = (first[i] + last[i]) / 2;
      return ring;
    }

    /// <summary>
    /// The rings of an area (a donut's outer one first), or of a curve, closed by the mode.
    /// </summary>
    internal static List<List<double[]>> Rings(GeometryState area, int mode)
    {
      IEnumerable<GeometryState> parts = area is DonutState ? area.Children() : new[] { area };
      return parts.Select(p => Ring(p.Outline(), mode)).ToList();
    }

    /// <summary>
    /// The ring's normal by Newell's method; its length is twice the ring's area.
    /// </summary>
    internal static double[] Newell(IList<double[]> ring)
    {
      double[] n = new double[3];
      for (int i = 0; i < ring.Count; i++)
      {
        double[] a = ring[i], b = ring[(i + 1) % ring.Count];
        n[0] += (a[1] - b[1]) * (a[2] + b[2]);
        n[1] += (a[2] - b[2]) * (a[0] + b[0]);
        n[2] += (a[0] - b[0]) * (a[1] + b[1]);
      }
      return n;
    }

    internal static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }

    internal static double Length(double[] a) { return Math.Sqrt(Dot(a, a)); }

    internal static double[] Unit(double[] a)
    {
      double length = Length(a);
      return length == 0 ? a : new[] { a[0] / length, a[1] / length, a[2] / length };
    }

    internal static double[] Cross(double[] a, double[] b)
    {
      return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
    }

    internal static double[] Minus(double[] a, double[] b) { return new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] }; }

    internal static bool IsPlanar(IEnumerable<FaceState> faces, double tolerance)
    {
      List<FaceState> all = faces.ToList();
      double[] normal = new double[3];
      foreach (double[] n in all.SelectMany(f => f.World().Take(1)).Select(Newell))
      {
        // Facing parts are turned to agree, so that opposite normals do not cancel.
        double sign = Dot(n, normal) < 0 ? -1 : 1;
        for (int i = 0; i < 3; i++)
          normal[i] += sign * n[i];
      }
      double d;
      return CalculateD(all, tolerance, Unit(normal), out d);
    }

    internal static bool IsInPlane(IEnumerable<FaceState> faces, double tolerance, double[] normal, double d)
    {
      double limit = tolerance * Length(normal);
      return faces.SelectMany(f => f.World().SelectMany(r => r)).All(p => Math.Abs(Dot(normal, p) + d) <= limit);
    }

    /// <summary>
    /// The d of the plane n.p + d = 0 through the surface's vertices; fails when they do not lie in
    /// one such plane within the tolerance.
    /// </summary>
    internal static bool CalculateD(IEnumerable<FaceState> faces, double tolerance, double[] normal, out double d)
    {
      List<double[]> points = faces.SelectMany(f => f.World().SelectMany(r => r)).ToList();
      d = points.Count == 0 ? 0 : -points.Average(p => Dot(normal, p));
      return IsInPlane(faces, tolerance, normal, d) || Native.Fail("The surface does not lie in a plane with the given normal within the tolerance");
    }

    /// <summary>
    /// Orients pieces against the ones before them: a piece that runs an edge the same way as an
    /// earlier piece is flipped (when apply is true). True when none needed it.
    /// </summary>
    internal static bool Orient(int count, Func<int, IEnumerable<List<double[]>>> rings, Action<int> flip, bool apply)
    {
      HashSet<string> seen = new HashSet<string>();
      bool oriented = true;
      for (int i = 0; i < count; i++)
      {
        List<string> edges = Edges(rings(i));
        if (edges.Any(seen.Contains))
        {
          oriented = false;
          if (apply)
          {
            flip(i);
            edges = Edges(rings(i));
          }
        }
        seen.UnionWith(edges);
      }
      return oriented;
    }

    private static List<string> Edges(IEnumerable<List<double[]>> rings)
    {
      Func<double[], string> key = p => string.Join(",", p.Select(c => Math.Round(c, 9)));
      return rings.SelectMany(r => r.Zip(r.Skip(1), (a, b) => key(a) + ">" + key(b))).ToList();
    }

    /// <summary>
    /// The faces of any geometry: a surface's own, an area's as one face, a collection's parts'.
    /// </summary>
    internal static IEnumerable<FaceState> FacesOf(GeometryState g)
    {
      if (g is SurfaceState)
        return ((SurfaceState)g).Faces();
      if (g is SolidState)
        return ((SolidState)g).Faces();
      if (g is AreaState)
        return new[] { new FaceState { Rings = Rings(g, 2) } };
      return g.Children().SelectMany(FacesOf);
    }

    /// <summary>
    /// The triangles that fan out from the first vertex of a face's outer ring, closed, carrying
    /// its sides; fails for a face that has holes or is not convex.
    /// </summary>
    internal static List<FaceState> Triangles(FaceState face)
    {
      if (face.Rings.Count != 1 || !face.IsConvex())
      {
        Native.Fail("The stand-in triangulates convex faces without holes only");
        return null;
      }
      List<double[]> ring = face.World()[0];
      int n = ring.Count - (ring.Count > 1 && ring[0].SequenceEqual(ring[ring.Count - 1]) ? 1 : 0);
      return Enumerable.Range(1, Math.Max(n - 2, 0))
        .Select(i => FaceState.Triangle(ring[0], ring[i], ring[i + 1], face.Front, face.Back)).ToList();
    }

    /// <summary>
    /// Copies the public fields (the data) of one state into another of the same kind.
    /// </summary>
    internal static void Assign(NativeState target, NativeState source)
    {
      foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        field.SetValue(target, field.GetValue(source));
    }
  }

  /// <summary>
  /// 4x4 matrices as the wrappers hand them over, kept as the 3x4 affine rows GeometryState.Apply
  /// takes.
  /// </summary>
  internal static class Matrices
  {
    internal static double[] From(double[,] m)
    {
      return m == null ? null : Enumerable.Range(0, 12).Select(i => m[i / 4, i % 4]).ToArray();
    }

    internal static double[] Identity { get { return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0 }; } }

    internal static double[,] To(double[] m)
    {
      double[,] result = new double[4, 4];
      for (int i = 0; i < 16; i++)
        result[i / 4, i % 4] = i >= 12 ? (i == 15 ? 1 : 0) : m == null ? (i % 5 == 0 ? 1 : 0) : m[i];
      return result;
    }

    /// <summary>
    /// Copies of the points with the matrix applied (none: plain copies).
    /// </summary>
    internal static List<double[]> Directions(double[] m, IEnumerable<double[]> directions)
    {
      double[] linear = m == null ? null : (double[])m.Clone();
      if (linear != null)
        linear[3] = linear[7] = linear[11] = 0;
      return Applied(linear, directions).Select(Surfaces.Unit).ToList();
    }

    internal static List<double[]> Applied(double[] m, IEnumerable<double[]> points)
    {
      List<double[]> result = points.Select(p => (double[])p.Clone()).ToList();
      if (m != null)
        result.ForEach(p => GeometryState.Apply(m, p));
      return result;
    }
  }
}
