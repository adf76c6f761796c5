// Stand-in for the native engine's line.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ILine
  {
    private LineState S { get { return (LineState)Native.Target(data); } }
  }

  internal sealed class LineState : SegmentState
  {
    public List<double[]> Points = new List<double[]>();

    internal override int GeometryClass { get { return 10; } }

    internal override IEnumerable<double[]> OwnCoords()
    {
      return Points;
    }

    internal override List<double[]> Stroke()
    {
      return Points;
    }
  }
}
