// Stand-in for the native engine's rectangle vector.
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IRectangleVector
  {
    private RectangleVectorState S { get { return (RectangleVectorState)Native.Target(data); } }

    public int count() { return S.Rectangles.Count; }
    public void append(IRectangle* rectangle) { S.Rectangles.Add(Native.State<RectangleState>(rectangle)); }

    public bool insertAt(int index, IRectangle* rectangle)
    {
      if (index < 0 || index > S.Rectangles.Count)
        return S.OutOfRange(index);
      S.Rectangles.Insert(index, Native.State<RectangleState>(rectangle));
      return true;
    }

    public bool getAt(int index) { return index >= 0 && index < S.Rectangles.Count || S.OutOfRange(index); }

    public bool removeLast()
    {
      if (S.Rectangles.Count == 0)
        return Native.Fail("The rectangle vector is empty");
      S.Rectangles.RemoveAt(S.Rectangles.Count - 1);
      return true;
    }

    /// <summary>
    /// True when a rectangle with the same bounds is in the vector.
    /// </summary>
    public bool contains(IRectangle* rectangle)
    {
      RectangleState r = Native.State<RectangleState>(rectangle);
      return S.Rectangles.Exists(x => x.SameAs(r));
    }

    public void clear() { S.Rectangles.Clear(); }
  }

  internal sealed class RectangleVectorState : NativeState
  {
    public List<RectangleState> Rectangles = new List<RectangleState>();

    internal bool OutOfRange(int index)
    {
      return Native.Fail("Index " + index + " is out of range for a rectangle vector of " + Rectangles.Count);
    }
  }
}
