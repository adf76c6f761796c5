// Stand-in for the native engine's multi-area (a collection of areas only).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IMultiArea
  {
    private MultiAreaState S { get { return (MultiAreaState)Native.Target(data); } }
  }

  internal sealed class MultiAreaState : GeometryState
  {
    public List<AreaState> Parts = new List<AreaState>();

    internal override int GeometryClass { get { return 15; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }
  }
}
