// Stand-in for the native engine's rectangle.
using System;

namespace fme.v1_1
{
  internal unsafe partial struct IRectangle
  {
    private RectangleState S { get { return (RectangleState)Native.Target(data); } }

    public double minX() { return S.MinX; }
    public double maxX() { return S.MaxX; }
    public double minY() { return S.MinY; }
    public double maxY() { return S.MaxY; }
    public void setMinX(double value) { S.MinX = value; }
    public void setMaxX(double value) { S.MaxX = value; }
    public void setMinY(double value) { S.MinY = value; }
    public void setMaxY(double value) { S.MaxY = value; }
    public double area() { return (S.MaxX - S.MinX) * (S.MaxY - S.MinY); }

    public bool intersects(IRectangle* other)
    {
      RectangleState o = Native.State<RectangleState>(other);
      return o.MinX <= S.MaxX && o.MaxX >= S.MinX && o.MinY <= S.MaxY && o.MaxY >= S.MinY;
    }

    public bool contains(IRectangle* other)
    {
      RectangleState o = Native.State<RectangleState>(other);
      return o.MinX >= S.MinX && o.MaxX <= S.MaxX && o.MinY >= S.MinY && o.MaxY <= S.MaxY;
    }

    public bool containsStrictly(IRectangle* other)
    {
      RectangleState o = Native.State<RectangleState>(other);
      return o.MinX > S.MinX && o.MaxX < S.MaxX && o.MinY > S.MinY && o.MaxY < S.MaxY;
    }

    public bool equals(IRectangle* other) { return S.SameAs(Native.State<RectangleState>(other)); }

    public void clone(IRectangle* destination)
    {
      RectangleState d = Native.State<RectangleState>(destination);
      d.MinX = S.MinX;
      d.MaxX = S.MaxX;
      d.MinY = S.MinY;
      d.MaxY = S.MaxY;
    }

    public void union(IRectangle* other)
    {
      RectangleState o = Native.State<RectangleState>(other);
      S.MinX = Math.Min(S.MinX, o.MinX);
      S.MaxX = Math.Max(S.MaxX, o.MaxX);
      S.MinY = Math.Min(S.MinY, o.MinY);
      S.MaxY = Math.Max(S.MaxY, o.MaxY);
    }

    /// <summary>
    /// Grows width and height by the percentage, about the centre.
    /// </summary>
    public void expand(double percentage)
    {
      buffer((S.MaxX - S.MinX) * percentage / 200, (S.MaxY - S.MinY) * percentage / 200);
    }

    public void buffer(double xAmount, double yAmount)
    {
      S.MinX -= xAmount;
      S.MaxX += xAmount;
      S.MinY -= yAmount;
      S.MaxY += yAmount;
    }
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

    internal bool SameAs(RectangleState o)
    {
      return o.MinX == MinX && o.MaxX == MaxX && o.MinY == MinY && o.MaxY == MaxY;
    }
  }
}
