// Stand-in for the native engine's solid: appearance sides, orientation by the sign of the volume its faces enclose, and the faces of prisms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ISolid
  {
    private SolidState S { get { return (SolidState)Native.Target(data); } }

    public IMultiCurve* asWireframe() { return Surfaces.Wireframe(S.Wires()); }
    public int getAppearanceReference(bool front) { return S.Side(front).Appearance; }
    public void setAppearanceReference(int reference, bool front) { S.Side(front).Appearance = reference; }
    public bool isOriented(int rule) { return S.IsOriented(rule == 0); }
    public void orient(int rule) { S.Orient(rule == 0); }
    public void reorient()
    {
      S.Reverse();
      S.SwapSides();
    }
    public void reverse() { S.Reverse(); }
  }

  /// <summary>
  /// Base of every solid kind. A solid made of solids (composite, CSG) answers from its parts; the
  /// others from the faces that bound them, which face out when the solid is oriented normals out.
  /// </summary>
  internal abstract class SolidState : GeometryState
  {
    public SurfaceSide Front = new SurfaceSide { Exists = true };
    public SurfaceSide Back = new SurfaceSide();

    protected SolidState()
    {
      Dim3 = true;
    }

    internal SurfaceSide Side(bool front) { return front ? Front : Back; }

    /// <summary>
    /// The bounding faces, in world coordinates.
    /// </summary>
    internal abstract IEnumerable<FaceState> Faces();

    /// <summary>
    /// Turns the solid inside out.
    /// </summary>
    internal abstract void Reverse();

    internal IEnumerable<SolidState> Solids() { return Children().OfType<SolidState>(); }

    internal virtual void SwapSides()
    {
      SurfaceSide front = Front;
      Front = Back;
      Back = front;
    }

    internal virtual IEnumerable<List<double[]>> Wires()
    {
      return Solids().Any() ? Solids().SelectMany(s => s.Wires()) : Faces().SelectMany(f => f.World());
    }

    internal override IEnumerable<double[]> Outline()
    {
      return Solids().Any() ? base.Outline() : Faces().SelectMany(f => f.World().SelectMany(r => r));
    }

    internal override double Area()
    {
      return Children().Any() ? base.Area() : Faces().Sum(f => f.PlaneArea());
    }

    /// <summary>
    /// The signed volume the faces enclose: positive when they face out.
    /// </summary>
    internal virtual double Volume()
    {
      return Faces().SelectMany(f => f.World()).Sum(r => Enumerable.Range(1, Math.Max(r.Count - 2, 0))
        .Sum(i => Surfaces.Dot(r[0], Surfaces.Cross(r[i], r[i + 1])) / 6));
    }

    /// <summary>
    /// Makes the parts of its surfaces run shared edges opposite ways (when apply is true); true
    /// when they already did.
    /// </summary>
    internal virtual bool Consistent(bool apply) { return true; }

    internal bool IsOriented(bool normalsOut)
    {
      return Solids().Any() ? Solids().All(s => s.IsOriented(normalsOut)) : Consistent(false) && Volume() > 0 == normalsOut;
    }

    internal void Orient(bool normalsOut)
    {
      foreach (SolidState part in Solids())
        part.Orient(normalsOut);
      if (Solids().Any())
        return;
      Consistent(true);
      if (Volume() > 0 != normalsOut)
        Reverse();
    }

    /// <summary>
    /// The faces of a prism: the base rings turned down, the same moved by the vector on top, and
    /// a side for every edge.
    /// </summary>
    internal List<FaceState> Prism(List<List<double[]>> rings, double[] v)
    {
      Func<double[], double[]> up = p => new[] { p[0] + v[0], p[1] + v[1], p[2] + v[2] };
      List<List<double[]>> closed = rings.Select(r => Surfaces.Ring(r, 1)).ToList();
      List<FaceState> faces = new List<FaceState>
      {
        FaceState.Of(closed.Select(r => Enumerable.Reverse(r).ToList()), Front, Back),
        FaceState.Of(closed.Select(r => r.Select(up).ToList()), Front, Back)
      };
      foreach (List<double[]> r in closed)
        for (int k = 0; k + 1 < r.Count; k++)
          faces.Add(FaceState.Of(new[] { Surfaces.Ring(new[] { r[k], r[k + 1], up(r[k + 1]), up(r[k]) }, 1) }, Front, Back));
      return faces;
    }

    internal BRepSolidState AsBRep()
    {
      return new BRepSolidState { Outer = new CompositeSurfaceState { Parts = Faces().ToList<SurfaceState>() }, Front = Front.Copy(), Back = Back.Copy() };
    }

    internal static bool Append<T>(List<T> parts, T part) where T : SolidState
    {
      if (part == null)
        return Native.Fail("The part is not a solid of a kind this collection takes");
      parts.Add(part);
      return true;
    }

    internal static void ResolveSides(SurfaceSide front, SurfaceSide back, IEnumerable<GeometryState> parts)
    {
      foreach (GeometryState part in parts)
      {
        Surfaces.Default(part is SolidState ? ((SolidState)part).Front : ((SurfaceState)part).Front, front);
        Surfaces.Default(part is SolidState ? ((SolidState)part).Back : ((SurfaceState)part).Back, back);
      }
    }
  }
}
