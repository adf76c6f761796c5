// Stand-in for the native engine's surface iterator, and the walk over a list of parts that the surface and solid iterators share.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ISurfaceIterator
  {
    private PartsWalkState S { get { return (PartsWalkState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public ISurface* getPart() { return Native.Create<ISurface>(S.Current()); }
  }

  /// <summary>
  /// Walks the parts it was given, in order; Current is null (failed) off the parts.
  /// </summary>
  internal sealed class PartsWalkState : NativeState
  {
    internal List<GeometryState> Parts;
    internal int Index = -1;

    internal PartsWalkState(IEnumerable<GeometryState> parts)
    {
      Parts = parts.ToList();
    }

    internal bool Next()
    {
      Index = Math.Min(Index + 1, Parts.Count);
      return Index < Parts.Count;
    }

    internal GeometryState Current()
    {
      if (Index >= 0 && Index < Parts.Count)
        return Parts[Index];
      Native.Fail("The iterator is not on a part");
      return null;
    }
  }
}
