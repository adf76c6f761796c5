// Stand-in for the native engine's composite surface: surfaces that make one surface.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ICompositeSurface
  {
    private CompositeSurfaceState S { get { return (CompositeSurfaceState)Native.Target(data); } }

    public ISimpleSurfaceIterator* simpleSurfaceIterator() { return Native.Create<ISimpleSurfaceIterator>(new PartsWalkState(S.SimpleParts())); }
    public void appendPart(ISurface* surface) { S.Parts.Add(Native.State<SurfaceState>(surface)); }
    public ISurfaceIterator* getIterator() { return Native.Create<ISurfaceIterator>(new PartsWalkState(S.Parts)); }
    public ISurface* getPartAt(uint index) { return (ISurface*)Parts.At(S.Parts, index); }
    public ISurface* removeEndPart() { return (ISurface*)Parts.RemoveLast(S.Parts); }
    public void resolvePartDefaults() { SolidState.ResolveSides(S.Front, S.Back, S.Parts); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public ICompositeSurface* createCompositeSurface() { return Native.Create<ICompositeSurface>(new CompositeSurfaceState()); }

    /// <summary>
    /// A composite surface of the triangles of every face of the geometry.
    /// </summary>
    public IGeometry* triangulateToSurface(IGeometry* geometry)
    {
      List<FaceState> triangles = Surfaces.Triangulate(Native.State<GeometryState>(geometry));
      return triangles == null ? null : Native.Create<IGeometry>(new CompositeSurfaceState { Parts = triangles.ToList<SurfaceState>() });
    }
  }

  internal sealed class CompositeSurfaceState : SurfaceState
  {
    public List<SurfaceState> Parts = new List<SurfaceState>();

    internal override int GeometryClass { get { return 23; } }

    internal override int NumParts { get { return Parts.Count; } }

    internal override IEnumerable<GeometryState> Children() { return Parts; }

    internal override IEnumerable<FaceState> Faces() { return Parts.SelectMany(p => p.Faces()); }

    internal IEnumerable<SurfaceState> SimpleParts()
    {
      return Parts.SelectMany(p => p is CompositeSurfaceState ? ((CompositeSurfaceState)p).SimpleParts() : new[] { p });
    }

    internal override void Reverse() { Parts.ForEach(p => p.Reverse()); }

    internal override bool ApplyAndClearQ() { return Parts.Count(p => p.ApplyAndClearQ()) > 0; }

    internal override bool Orient(bool apply)
    {
      return Surfaces.Orient(Parts.Count, i => Parts[i].Faces().SelectMany(f => f.World()), i => Parts[i].Reverse(), apply);
    }

    internal override void SwapSides()
    {
      base.SwapSides();
      Parts.ForEach(p => p.SwapSides());
    }

    internal override void DeleteSide(bool front)
    {
      base.DeleteSide(front);
      Parts.ForEach(p => p.DeleteSide(front));
    }
  }
}
