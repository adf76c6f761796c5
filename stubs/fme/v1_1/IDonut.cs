// Stand-in for the native engine's donut (an area with holes).
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IDonut
  {
    private DonutState S { get { return (DonutState)Native.Target(data); } }
  }

  internal sealed class DonutState : AreaState
  {
    public SimpleAreaState Outer;
    public List<SimpleAreaState> Inners = new List<SimpleAreaState>();

    internal override int GeometryClass { get { return 3; } }
    internal override int ClassicType { get { return 8; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return (Outer == null ? Enumerable.Empty<GeometryState>() : new GeometryState[] { Outer }).Concat(Inners);
    }

    internal override double Area()
    {
      return (Outer == null ? 0 : Outer.Area()) - Inners.Sum(i => i.Area());
    }
  }
}
