// Stand-in for the native engine's composite solid: simple solids that make one solid.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ICompositeSolid
  {
    private CompositeSolidState S { get { return (CompositeSolidState)Native.Target(data); } }

    public bool appendPart(ISimpleSolid* solid) { return SolidState.Append(S.Parts, Native.State<SimpleSolidState>(solid)); }
    public ISimpleSolid* removeEndPart() { return (ISimpleSolid*)Parts.RemoveLast(S.Parts); }
    public void resolvePartDefaults() { SolidState.ResolveSides(S.Front, S.Back, S.Parts); }
    public ISimpleSolid* getPartAt(uint index) { return (ISimpleSolid*)Parts.At(S.Parts, index); }
    public uint numParts() { return (uint)S.Parts.Count; }
    public ISimpleSolidIterator* getIterator() { return Native.Create<ISimpleSolidIterator>(new PartsWalkState(S.Parts)); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public ICompositeSolid* createCompositeSolid() { return Native.Create<ICompositeSolid>(new CompositeSolidState()); }
  }

  internal sealed class CompositeSolidState : SolidState
  {
    public List<SimpleSolidState> Parts = new List<SimpleSolidState>();

    internal override int GeometryClass { get { return 33; } }

    internal override IEnumerable<GeometryState> Children() { return Parts; }

    internal override IEnumerable<FaceState> Faces() { return Parts.SelectMany(p => p.Faces()); }

    internal override void Reverse() { Parts.ForEach(p => p.Reverse()); }
  }
}
