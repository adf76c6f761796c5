// Stand-in for the native engine's rectangle.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IRectangle
  {
    private RectangleState S { get { return (RectangleState)Native.Target(data); } }
  }

  internal sealed class RectangleState : NativeState
  {
    public double MinX;
    public double MaxX;
    public double MinY;
    public double MaxY;

    internal RectangleState(double minX, double maxX, double minY, double maxY)
    {
      MinX = minX;
      MaxX = maxX;
      MinY = minY;
      MaxY = maxY;
    }
  }
}
