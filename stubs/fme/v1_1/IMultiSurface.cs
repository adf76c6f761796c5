// Stand-in for the native engine's multi-surface: a collection of surfaces, with appearances its parts may take.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiSurface
  {
    private MultiSurfaceState S { get { return (MultiSurfaceState)Native.Target(data); } }

    public IMultiCurve* asWireframe() { return Surfaces.Wireframe(S.Faces().SelectMany(f => f.World())); }
    public void appendPart(ISurface* surface) { S.Parts.Add(Native.State<SurfaceState>(surface)); }
    public void appendParts(IMultiSurface* other) { S.Parts.AddRange(Native.Copy(Native.State<MultiSurfaceState>(other)).Parts); }
    public ISurfaceIterator* getIterator() { return Native.Create<ISurfaceIterator>(new PartsWalkState(S.Parts)); }
    public ISurface* getPartAt(uint index) { return (ISurface*)Parts.At(S.Parts, index); }
    public uint numParts() { return (uint)S.Parts.Count; }
    public ISurface* removeLastPart() { return (ISurface*)Parts.RemoveLast(S.Parts); }
    public bool isPlanar(double tolerance) { return Surfaces.IsPlanar(S.Faces(), tolerance); }
    public bool isInPlane(double tolerance, double[] normal, double d) { return Surfaces.IsInPlane(S.Faces(), tolerance, normal, d); }
    public bool calculateD(double tolerance, double[] normal, out double d) { return Surfaces.CalculateD(S.Faces(), tolerance, normal, out d); }
    public int getAppearanceReference(bool front) { return (front ? S.Front : S.Back).Appearance; }
    public void setAppearanceReference(int reference, bool front) { (front ? S.Front : S.Back).Appearance = reference; }
    public void removeAppearanceReference(bool front) { (front ? S.Front : S.Back).Appearance = 0; }
    public void resolvePartDefaults() { SolidState.ResolveSides(S.Front, S.Back, S.Parts); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMultiSurface* createMultiSurface() { return Native.Create<IMultiSurface>(new MultiSurfaceState()); }
  }

  internal sealed class MultiSurfaceState : GeometryState
  {
    public List<SurfaceState> Parts = new List<SurfaceState>();
    public SurfaceSide Front = new SurfaceSide();
    public SurfaceSide Back = new SurfaceSide();

    internal override int GeometryClass { get { return 30; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children() { return Parts; }

    internal IEnumerable<FaceState> Faces() { return Parts.SelectMany(p => p.Faces()); }
  }
}
