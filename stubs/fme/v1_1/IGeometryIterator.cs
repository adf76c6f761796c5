// Stand-in for the native engine's geometry iterator, and the walk over a collection's parts that every part iterator of this kind shares.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IGeometryIterator
  {
    private GeometryIteratorState S { get { return (GeometryIteratorState)Native.Target(data); } }

    public bool next() { return S.Next(); }
    public void reset() { S.Index = -1; }
    public IGeometry* getPart() { return S.Part(); }
  }

  /// <summary>
  /// Walks the live list of parts it was given; Next moves onto the first part.
  /// </summary>
  internal sealed unsafe class GeometryIteratorState : NativeState
  {
    internal IReadOnlyList<GeometryState> Parts;
    internal int Index = -1;

    internal GeometryIteratorState(IReadOnlyList<GeometryState> parts)
    {
      Parts = parts;
    }

    internal bool Next()
    {
      Index = Math.Min(Index + 1, Parts.Count);
      return Index < Parts.Count;
    }

    internal IGeometry* Part()
    {
      if (Index < 0 || Index >= Parts.Count)
      {
        Native.Fail("The iterator is not on a part: call Next first, and only while it gives true");
        return null;
      }
      return Native.Create<IGeometry>(Parts[Index]);
    }
  }
}
