// Stand-in for the native engine's multi-solid: a collection of solids, with appearances its parts may take.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiSolid
  {
    private MultiSolidState S { get { return (MultiSolidState)Native.Target(data); } }

    public IMultiCurve* asWireframe() { return Surfaces.Wireframe(S.Parts.SelectMany(p => p.Wires())); }
    public bool appendPart(ISolid* solid) { return SolidState.Append(S.Parts, Native.State<SolidState>(solid)); }
    public void appendParts(IMultiSolid* other) { S.Parts.AddRange(Native.Copy(Native.State<MultiSolidState>(other)).Parts); }
    public uint getAppearanceReference(bool front) { return (uint)(front ? S.Front : S.Back).Appearance; }
    public ISolidIterator* getIterator() { return Native.Create<ISolidIterator>(new PartsWalkState(S.Parts)); }
    public ISolid* getPartAt(uint index) { return (ISolid*)Parts.At(S.Parts, index); }
    public uint numParts() { return (uint)S.Parts.Count; }
    public ISolid* removeLastPart() { return (ISolid*)Parts.RemoveLast(S.Parts); }
    public void resolvePartDefaults() { SolidState.ResolveSides(S.Front, S.Back, S.Parts); }
    public void setAppearanceReference(uint reference, bool front) { (front ? S.Front : S.Back).Appearance = (int)reference; }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMultiSolid* createMultiSolid() { return Native.Create<IMultiSolid>(new MultiSolidState()); }
  }

  internal sealed class MultiSolidState : GeometryState
  {
    public List<SolidState> Parts = new List<SolidState>();
    public SurfaceSide Front = new SurfaceSide();
    public SurfaceSide Back = new SurfaceSide();

    internal override int GeometryClass { get { return 31; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children() { return Parts; }
  }
}
