// Stand-in for the native engine's segment iterator: a position among a path's parts.
using System;

namespace fme.v1_1
{
  internal unsafe partial struct ISegmentIterator
  {
    private SegmentIteratorState S { get { return (SegmentIteratorState)Native.Target(data); } }

    public bool next() { S.Index = Math.Min(S.Index + 1, S.Path.Parts.Count); return S.Index < S.Path.Parts.Count; }
    public void reset() { S.Index = -1; }
    public ISegment* getPart()
    {
      if (S.Index >= 0 && S.Index < S.Path.Parts.Count)
        return Native.Create<ISegment>(S.Path.Parts[S.Index]);
      Native.Fail("The segment iterator is at no part; call Next first");
      return null;
    }
  }

  internal sealed class SegmentIteratorState : NativeState
  {
    internal PathState Path;
    internal int Index = -1;
  }
}
