// Stand-in for the native engine's part iterator: it walks the parts of a feature's geometry and reads and writes their coordinates.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IPartIterator
  {
    private PartIteratorState S { get { return (PartIteratorState)Native.Target(data); } }

    public bool next()
    {
      S.Index = Math.Min(S.Index + 1, S.Parts.Count);
      return S.Index < S.Parts.Count;
    }

    public void reset() { S.Index = -1; }

    /// <summary>
    /// The current part's classic type, dimension (2 or 3) and number of vertices.
    /// </summary>
    public bool partInfo(int[] info)
    {
      GeometryState part = S.Current();
      if (part == null)
        return false;
      info[0] = part.ClassicType;
      info[1] = part.Is3D() ? 3 : 2;
      info[2] = part.Outline().Count();
      return true;
    }

    public bool getCoordinate(int index, double[] xyz)
    {
      double[] c = S.Coordinate(index);
      if (c != null)
        Array.Copy(c, xyz, 3);
      return c != null;
    }

    public bool getCoordinates(int axis, out double[] values)
    {
      GeometryState part = S.Current();
      values = part == null ? null : part.Outline().Select(c => c[axis]).ToArray();
      return part != null;
    }

    /// <summary>
    /// Sets the values given; a z makes the part 3D.
    /// </summary>
    public bool setCoordinate(int index, double? x, double? y, double? z)
    {
      double[] c = S.Coordinate(index);
      if (c == null)
        return false;
      if (z != null && !S.Current().Is3D())
        S.Current().SetDimension(true, 0);
      c[0] = x ?? c[0];
      c[1] = y ?? c[1];
      c[2] = z ?? c[2];
      return true;
    }

    public IPartIterator* getPartIterator(bool flatten, bool splitDonuts)
    {
      GeometryState part = S.Current();
      return part == null ? null : Native.Create<IPartIterator>(new PartIteratorState(Classic.Parts(part, flatten, splitDonuts, true)));
    }
  }

  /// <summary>
  /// The parts are the geometry's own states, so what the iterator writes goes into the feature.
  /// </summary>
  internal sealed class PartIteratorState : NativeState
  {
    internal List<GeometryState> Parts;
    internal int Index = -1;

    internal PartIteratorState(IEnumerable<GeometryState> parts)
    {
      Parts = parts.ToList();
    }

    internal GeometryState Current()
    {
      if (Index >= 0 && Index < Parts.Count)
        return Parts[Index];
      Native.Fail("The part iterator is not on a part: call Next first");
      return null;
    }

    internal double[] Coordinate(int index)
    {
      GeometryState part = Current();
      double[] c = part == null ? null : part.Outline().ElementAtOrDefault(index);
      if (part != null && c == null)
        Native.Fail("Vertex " + index + " is out of range: the part has " + part.Outline().Count());
      return c;
    }
  }
}
