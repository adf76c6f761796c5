// Stand-in for the native engine's curve: end points, reversing, snipping and stroking into a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ICurve
  {
    private CurveState S { get { return (CurveState)Native.Target(data); } }

    public bool getStartPoint(IPoint* point) { return S.EndPoint(false, Native.State<PointState>(point)); }
    public bool getEndPoint(IPoint* point) { return S.EndPoint(true, Native.State<PointState>(point)); }
    public void reverse() { S.Reverse(); }
    public ILine* getAsLine() { return Native.Create<ILine>(S.ToLine()); }
    public bool isClosed2D()
    {
      List<double[]> p = S.Stroke();
      return p.Count > 1 && GeometryState.Same(p[0], p[p.Count - 1], false);
    }
    public bool snip(int type, bool measure3D, double start, double end) { return S.Snip(type, measure3D, start, end); }
    public bool snipByPoints(IPoint* start, IPoint* end)
    {
      bool dim3 = S.Is3D();
      return S.Cut(S.Project(Native.State<PointState>(start).P, dim3), S.Project(Native.State<PointState>(end).P, dim3), dim3);
    }
    public void removeDuplicates(bool checkZ) { S.RemoveDuplicates(checkZ); }
  }

  internal abstract class CurveState : GeometryState
  {
    internal override int ClassicType { get { return 2; } }

    /// <summary>
    /// The curve as a sequence of points, arcs stroked.
    /// </summary>
    internal abstract List<double[]> Stroke();

    internal override IEnumerable<double[]> Outline()
    {
      return Stroke();
    }

    internal abstract void Reverse();

    internal virtual void RemoveDuplicates(bool checkZ)
    {
    }

    internal virtual double Length(bool dim3)
    {
      double[] along = Along(Stroke(), dim3);
      return along.Length == 0 ? 0 : along[along.Length - 1];
    }

    /// <summary>
    /// Keeps the run of the curve between two distances along it.
    /// </summary>
    internal virtual bool Cut(double from, double to, bool dim3)
    {
      return Native.Fail("The stand-in snips lines, circular arcs and paths of them only");
    }

    /// <summary>
    /// Snips by FMEOSnipMeasureType: distance, percentage (0 to 100) or vertex number.
    /// </summary>
    internal bool Snip(int type, bool dim3, double start, double end)
    {
      double length = Length(dim3);
      double[] along = Along(Stroke(), dim3);
      if (type == 3)
        return Native.Fail("Snipping at points is done by SnipByPoints");
      if (type == 2 && (start < 0 || end >= along.Length || start != Math.Floor(start) || end != Math.Floor(end)))
        return Native.Fail("Vertex numbers " + start + " and " + end + " are not vertices of the curve");
      if (type == 2)
        return Cut(along[(int)start], along[(int)end], dim3);
      double scale = type == 1 ? length / 100 : 1;
      if (start < 0 || start > end || end * scale > length * (1 + 1e-12))
        return Native.Fail("Snip locations " + start + " to " + end + " are not on the curve");
      return Cut(start * scale, end * scale, dim3);
    }

    /// <summary>
    /// The distance along the curve of its point nearest to p, in the xy plane.
    /// </summary>
    internal double Project(double[] p, bool dim3)
    {
      List<double[]> pts = Stroke();
      double[] along = Along(pts, dim3);
      double best = double.MaxValue, at = 0;
      for (int i = 0; i + 1 < pts.Count; i++)
      {
        double[] a = pts[i], b = pts[i + 1];
        double dx = b[0] - a[0], dy = b[1] - a[1], len2 = dx * dx + dy * dy;
        double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p[0] - a[0]) * dx + (p[1] - a[1]) * dy) / len2));
        double ex = a[0] + t * dx - p[0], ey = a[1] + t * dy - p[1];
        if (ex * ex + ey * ey < best)
        {
          best = ex * ex + ey * ey;
          at = along[i] + t * (along[i + 1] - along[i]);
        }
      }
      return at;
    }

    internal bool EndPoint(bool end, PointState point)
    {
      List<double[]> pts = Stroke();
      if (pts.Count == 0)
        return Native.Fail("The curve has no points");
      point.Set(pts[end ? pts.Count - 1 : 0], Is3D());
      return true;
    }

    /// <summary>
    /// The curve stroked into a new line with the name, attributes and measures, each measure
    /// spread evenly over the new vertices.
    /// </summary>
    internal virtual LineState ToLine()
    {
      List<double[]> pts = Stroke();
      LineState line = new LineState { Name = Name, NameEncoding = NameEncoding, Dim3 = Is3D() };
      Attributes.CopyTo(line.Attributes, true, null, null);
      line.Points = pts.ConvertAll(p => (double[])p.Clone());
      foreach (KeyValuePair<string, List<double>> m in Measures)
        line.Measures[m.Key] = Enumerable.Range(0, pts.Count).Select(i => Interpolate(m.Value, pts.Count < 2 ? 0 : (double)i / (pts.Count - 1))).ToList();
      return line;
    }

    protected void ReverseMeasures()
    {
      foreach (List<double> values in Measures.Values)
        values.Reverse();
    }

    /// <summary>
    /// The distance along a point list at each of its points.
    /// </summary>
    internal static double[] Along(List<double[]> pts, bool dim3)
    {
      double[] along = new double[pts.Count];
      for (int i = 1; i < pts.Count; i++)
      {
        double dx = pts[i][0] - pts[i - 1][0], dy = pts[i][1] - pts[i - 1][1], dz = dim3 ? pts[i][2] - pts[i - 1][2] : 0;
        along[i] = along[i - 1] + Math.Sqrt(dx * dx + dy * dy + dz * dz);
      }
      return along;
    }

    /// <summary>
    /// A value at a fractional index: 2.5 lies halfway between the values at 2 and 3.
    /// </summary>
    internal static double Lerp(Func<int, double> value, double index)
    {
      int i = (int)Math.Floor(index);
      double t = index - i;
      return t == 0 ? value(i) : value(i) + (value(i + 1) - value(i)) * t;
    }

    /// <summary>
    /// A value at a fraction (0 to 1) of a list whose values are spread evenly.
    /// </summary>
    internal static double Interpolate(List<double> values, double fraction)
    {
      return Lerp(k => values[k], fraction * (values.Count - 1));
    }
  }
}
