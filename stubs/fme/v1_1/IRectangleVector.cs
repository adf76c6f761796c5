// Stand-in for the native engine's rectangle vector.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IRectangleVector
  {
    private RectangleVectorState S { get { return (RectangleVectorState)Native.Target(data); } }
  }

  internal sealed class RectangleVectorState : NativeState
  {
    public List<RectangleState> Rectangles = new List<RectangleState>();
  }
}
