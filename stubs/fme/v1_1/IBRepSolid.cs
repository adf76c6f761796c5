// Stand-in for the native engine's boundary-representation solid: an outer surface and inner surfaces (voids).
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IBRepSolid
  {
    private BRepSolidState S { get { return (BRepSolidState)Native.Target(data); } }

    public void setOuterSurface(ISurface* surface) { S.Outer = Native.State<SurfaceState>(surface); }
    public ISurfaceIterator* getIterator() { return Native.Create<ISurfaceIterator>(new PartsWalkState(S.Children())); }
    public int numInnerSurfaces() { return S.Inners.Count; }
    public void addInnerSurface(ISurface* surface) { S.Inners.Add(Native.State<SurfaceState>(surface)); }
    public ISurface* getInnerSurfaceAt(uint index) { return (ISurface*)Parts.At(S.Inners, index); }
    public ISurface* removeLastInnerSurface() { return (ISurface*)Parts.RemoveLast(S.Inners); }
    public void resolvePartDefaults() { SolidState.ResolveSides(S.Front, S.Back, S.Children()); }

    public ISurface* getOuterSurface()
    {
      if (S.Outer == null)
        Native.Fail("The B-rep solid has no outer surface");
      return Native.Create<ISurface>(S.Outer);
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IBRepSolid* createBRepSolid(ISurface* outer)
    {
      return Native.Create<IBRepSolid>(new BRepSolidState { Outer = Native.State<SurfaceState>(outer) });
    }
  }

  internal sealed class BRepSolidState : SimpleSolidState
  {
    public SurfaceState Outer;
    public List<SurfaceState> Inners = new List<SurfaceState>();

    internal override int GeometryClass { get { return 27; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return (Outer == null ? Enumerable.Empty<SurfaceState>() : new[] { Outer }).Concat(Inners);
    }

    internal override IEnumerable<FaceState> Faces() { return Children().SelectMany(s => ((SurfaceState)s).Faces()); }

    internal override void Reverse()
    {
      foreach (SurfaceState surface in Children())
        surface.Reverse();
    }

    internal override bool Consistent(bool apply)
    {
      return Children().Count(s => !((SurfaceState)s).Orient(apply)) == 0;
    }
  }
}
