// Stand-in for the native engine's segment (a line, arc, oriented arc or clothoid: one piece of a path).
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ISegment
  {
    private SegmentState S { get { return (SegmentState)Native.Target(data); } }

    /// <summary>
    /// A measure of an arc, oriented arc or clothoid: its values at the start, middle and end.
    /// </summary>
    public bool getNamedMeasureValues(string name, out double start, out double mid, out double end)
    {
      List<double> v;
      bool found = S.Measures.TryGetValue(name, out v);
      start = found ? v[0] : 0;
      mid = found ? v[1] : 0;
      end = found ? v[2] : 0;
      return found || Native.Fail("Measure '" + name + "' does not exist");
    }
    public void setNamedMeasure(string name, double start, double end) { setNamedMeasureAs3Points(name, start, (start + end) / 2, end); }
    public void setNamedMeasureAs3Points(string name, double start, double mid, double end) { S.Measures[name] = new List<double> { start, mid, end }; }
  }

  /// <summary>
  /// A segment may keep explicit end points, which stand in for the computed ends of its stroke.
  /// </summary>
  internal abstract class SegmentState : CurveState
  {
    public double[] Start;
    public double[] End;

    internal IEnumerable<double[]> EndCoords()
    {
      return new[] { Start, End }.Where(c => c != null);
    }

    protected List<double[]> Ends(List<double[]> pts)
    {
      if (Start != null)
        pts[0] = (double[])Start.Clone();
      if (End != null)
        pts[pts.Count - 1] = (double[])End.Clone();
      return pts;
    }

    protected void ReverseEnds()
    {
      double[] start = Start;
      Start = End;
      End = start;
      ReverseMeasures();
    }

    /// <summary>
    /// Moves the start of the segment onto a point (a path's snapping).
    /// </summary>
    internal virtual void SnapStart(double[] p)
    {
      Start = (double[])p.Clone();
    }
  }

  /// <summary>
  /// A segment kept in local coordinates with an optional 3x4 matrix (rows first) that places it.
  /// </summary>
  internal abstract class OrientedState : SegmentState
  {
    public double[] Matrix;

    internal abstract List<double[]> LocalStroke();

    /// <summary>
    /// Folds a matrix into the local form.
    /// </summary>
    internal abstract bool Bake(double[] m);

    internal override List<double[]> Stroke()
    {
      List<double[]> pts = LocalStroke();
      if (Matrix != null)
        pts.ForEach(c => Apply(Matrix, c));
      return Ends(pts);
    }

    internal override IEnumerable<double[]> OwnCoords()
    {
      return EndCoords();
    }

    internal override void Transform(double[] m)
    {
      base.Transform(m);
      Matrix = Matrix == null ? (double[])m.Clone() : Compose(m, Matrix);
    }

    internal bool RemoveMatrix()
    {
      double[] m = Matrix;
      if (m != null && (m[2] != 0 || m[6] != 0 || m[8] != 0 || m[9] != 0))
        return Native.Fail("The matrix turns the segment out of its plane; the stand-in cannot fold it in");
      if (m != null && !Bake(m))
        return false;
      Matrix = null;
      return true;
    }

    internal bool SetMatrix(double[,] m)
    {
      Matrix = FromArray(m);
      return Matrix != null || Native.Fail("A transformation matrix has 3 or 4 rows of 4 values, or 3 rows of 3");
    }

    /// <summary>
    /// 3 or 4 rows of 4 values (3D), or 3 rows of 3 (2D) as a 3x4 matrix; null for other shapes.
    /// </summary>
    internal static double[] FromArray(double[,] m)
    {
      int rows = m == null ? 0 : m.GetLength(0), cols = m == null ? 0 : m.GetLength(1);
      if (cols == 4 && rows >= 3)
        return Enumerable.Range(0, 12).Select(i => m[i / 4, i % 4]).ToArray();
      if (cols == 3 && rows == 3)
        return new[] { m[0, 0], m[0, 1], 0, m[0, 2], m[1, 0], m[1, 1], 0, m[1, 2], 0, 0, 1, 0 };
      return null;
    }

    internal double[,] ToArray()
    {
      double[] m = Matrix ?? Matrices.Identity;
      double[,] a = new double[4, 4];
      for (int i = 0; i < 12; i++)
        a[i / 4, i % 4] = m[i];
      a[3, 3] = 1;
      return a;
    }
  }
}
