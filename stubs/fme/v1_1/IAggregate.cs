// Stand-in for the native engine's aggregate (a collection of geometries of any kind).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IAggregate
  {
    private AggregateState S { get { return (AggregateState)Native.Target(data); } }
  }

  internal sealed class AggregateState : GeometryState
  {
    public List<GeometryState> Parts = new List<GeometryState>();

    internal override int GeometryClass { get { return 14; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }
  }
}
