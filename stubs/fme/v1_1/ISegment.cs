// Stand-in for the native engine's segment (a line, arc or clothoid: one piece of a path).
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct ISegment
  {
    private SegmentState S { get { return (SegmentState)Native.Target(data); } }
  }

  internal abstract class SegmentState : CurveState
  {
  }
}
