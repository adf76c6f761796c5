// Stand-in for the native engine's multi-text (a collection of texts only).
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiText
  {
    private MultiTextState S { get { return (MultiTextState)Native.Target(data); } }

    public int noOfParts() { return S.Parts.Count; }
    public bool appendPart(IText* part) { return Parts.Add(S.Parts, Native.State<GeometryState>(part), "A multi-text"); }
    public IText* getPartAt(uint index) { return (IText*)Parts.At(S.Parts, index); }
    public IText* removeLastPart() { return (IText*)Parts.RemoveLast(S.Parts); }
    public void scale(double x, double y, double z, bool scaleText) { TextState.Scale(S, S.Parts, x, y, z, scaleText); }
    public ITextIterator* getIterator() { return Native.Create<ITextIterator>(new GeometryIteratorState(S.Parts)); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IMultiText* createMultiText() { return Native.Create<IMultiText>(new MultiTextState()); }

    public IMultiText* createMultiTextFromAggregate(IAggregate* aggregate)
    {
      MultiTextState multi = new MultiTextState();
      return Parts.From(aggregate, multi.Parts, "A multi-text") ? Native.Create<IMultiText>(multi) : null;
    }
  }

  internal sealed class MultiTextState : GeometryState
  {
    public List<TextState> Parts = new List<TextState>();

    internal override int GeometryClass { get { return 18; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }
  }
}
