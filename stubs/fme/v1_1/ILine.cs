// Stand-in for the native engine's line: points with per-vertex measures.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ILine
  {
    private LineState S { get { return (LineState)Native.Target(data); } }

    public int noOfPoints() { return S.Points.Count; }
    public void appendLine(ILine* line) { S.Append(Native.State<LineState>(line)); }
    public void appendPoint(IPoint* point)
    {
      PointState p = Native.Copy(Native.State<PointState>(point));
      S.Add(p.P, p.Dim3, p.Measures);
    }
    public bool appendPoints(uint count, double[] x, double[] y, double[] z) { return S.AddAll(count, x, y, z); }
    public bool getNamedMeasureValues(string name, double[] values)
    {
      List<double> v;
      if (!S.Measures.TryGetValue(name, out v))
        return Native.Fail("Measure '" + name + "' does not exist");
      if (values == null || values.Length < v.Count)
        return Native.Fail("The array holds fewer than " + v.Count + " values");
      v.CopyTo(values);
      return true;
    }
    public bool setNamedMeasure(string name, double[] values)
    {
      if (values == null || values.Length != S.Points.Count)
        return Native.Fail("A measure of this line takes " + S.Points.Count + " values");
      S.Measures[name] = values.ToList();
      return true;
    }
    public bool getPointAt(uint index, IPoint* point)
    {
      if (!S.Has(index))
        return false;
      PointState v = S.Vertex((int)index), p = Native.State<PointState>(point);
      p.Set(v.P, v.Dim3);
      p.Measures = v.Measures;
      return true;
    }
    public bool setPointAt(uint index, IPoint* point)
    {
      PointState p = Native.State<PointState>(point);
      return setPointAtXYZ(index, p.P[0], p.P[1], p.Dim3 ? p.P[2] : double.NaN);
    }
    public bool getPointAtXYZ(uint index, out double x, out double y, out double z)
    {
      bool has = S.Has(index);
      double[] p = has ? S.Points[(int)index] : new double[3];
      x = p[0];
      y = p[1];
      z = p[2];
      return has;
    }

    /// <summary>
    /// A z of NaN keeps the point's z.
    /// </summary>
    public bool setPointAtXYZ(uint index, double x, double y, double z)
    {
      if (!S.Has(index))
        return false;
      double[] p = S.Points[(int)index];
      p[0] = x;
      p[1] = y;
      if (!double.IsNaN(z))
      {
        p[2] = z;
        S.Dim3 = true;
      }
      return true;
    }
    public IPoint* removePointAt(uint index)
    {
      if (!S.Has(index))
        return null;
      PointState p = S.Vertex((int)index);
      S.RemoveAt((int)index);
      return Native.Create<IPoint>(p);
    }
    public bool getPoints(double[] x, double[] y, double[] z)
    {
      if (!LineState.Enough(S.Points.Count, x, y, z))
        return false;
      for (int i = 0; i < S.Points.Count; i++)
      {
        x[i] = S.Points[i][0];
        y[i] = S.Points[i][1];
        if (z != null)
          z[i] = S.Points[i][2];
      }
      return true;
    }
    public void reset()
    {
      S.Points.Clear();
      S.Measures.Clear();
    }
    public bool resetXYZ(uint count, double[] x, double[] y, double[] z, bool dim3)
    {
      reset();
      S.Dim3 = dim3;
      return S.AddAll(count, x, y, dim3 ? z : null);
    }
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

    internal bool Has(uint index)
    {
      return index < Points.Count || Native.Fail("Index " + index + " is past the end of the line (" + Points.Count + " points)");
    }

    /// <summary>
    /// A measure's values, made with NaN at every vertex when the line has none of it.
    /// </summary>
    internal List<double> Measure(string name)
    {
      List<double> values;
      if (!Measures.TryGetValue(name, out values))
        Measures[name] = values = Enumerable.Repeat(double.NaN, Points.Count).ToList();
      return values;
    }

    /// <summary>
    /// Adds a vertex with its measure values (one per name); a measure it lacks gets NaN.
    /// </summary>
    internal void Add(double[] p, bool dim3, Dictionary<string, List<double>> measures = null)
    {
      foreach (string name in measures == null ? Enumerable.Empty<string>() : measures.Keys)
        Measure(name);
      Points.Add(p);
      Dim3 |= dim3;
      foreach (KeyValuePair<string, List<double>> m in Measures)
        m.Value.Add(measures != null && measures.ContainsKey(m.Key) ? measures[m.Key][0] : double.NaN);
    }

    internal bool AddAll(long count, double[] x, double[] y, double[] z)
    {
      if (!Enough(count, x, y, z))
        return false;
      for (int i = 0; i < count; i++)
        Add(new[] { x[i], y[i], z == null ? 0 : z[i] }, z != null);
      return true;
    }

    internal static bool Enough(long count, double[] x, double[] y, double[] z)
    {
      return (x != null && y != null && x.Length >= count && y.Length >= count && (z == null || z.Length >= count))
        || Native.Fail("The coordinate arrays hold fewer than " + count + " values");
    }

    internal PointState Vertex(int i)
    {
      PointState p = new PointState { Measures = Measures.ToDictionary(m => m.Key, m => new List<double> { m.Value[i] }) };
      p.Set(Points[i], Dim3);
      return p;
    }

    internal void RemoveAt(int i)
    {
      Points.RemoveAt(i);
      foreach (List<double> values in Measures.Values)
        values.RemoveAt(i);
    }

    /// <summary>
    /// Appends another line's vertices; its first is dropped when it repeats this line's last.
    /// </summary>
    internal void Append(LineState other)
    {
      int skip = Points.Count > 0 && other.Points.Count > 0 && Same(Points[Points.Count - 1], other.Points[0], true) ? 1 : 0;
      for (int i = skip; i < other.Points.Count; i++)
      {
        PointState v = other.Vertex(i);
        Add(v.P, other.Dim3, v.Measures);
      }
    }

    internal override void Reverse()
    {
      Points.Reverse();
      ReverseMeasures();
    }

    internal override void RemoveDuplicates(bool checkZ)
    {
      for (int i = Points.Count - 1; i > 0; i--)
        if (Same(Points[i], Points[i - 1], checkZ))
          RemoveAt(i);
    }

    internal override void SnapStart(double[] p)
    {
      if (Points.Count == 0)
        Add((double[])p.Clone(), Dim3);
      else
        Points[0] = (double[])p.Clone();
    }

    internal override bool Cut(double from, double to, bool dim3)
    {
      if (Points.Count < 2)
        return Native.Fail("A line of fewer than 2 points cannot be snipped");
      double[] along = Along(Points, dim3);
      double a = Index(along, from), b = Index(along, to);
      List<double> at = new[] { a }.Concat(Enumerable.Range(0, Points.Count).Where(k => k > a && k < b).Select(k => (double)k)).Concat(new[] { b }).ToList();
      List<double[]> old = Points;
      Points = at.ConvertAll(i => new[] { Lerp(k => old[k][0], i), Lerp(k => old[k][1], i), Lerp(k => old[k][2], i) });
      foreach (string name in Measures.Keys.ToList())
      {
        List<double> values = Measures[name];
        Measures[name] = at.ConvertAll(i => Lerp(k => values[k], i));
      }
      return true;
    }

    /// <summary>
    /// The fractional vertex index at a distance along the line.
    /// </summary>
    private static double Index(double[] along, double distance)
    {
      int i = 0;
      while (i < along.Length - 2 && along[i + 1] < distance)
        i++;
      double length = along[i + 1] - along[i];
      return length == 0 ? i : i + Math.Min(1, Math.Max(0, (distance - along[i]) / length));
    }
  }
}
