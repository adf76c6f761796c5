// Stand-in for the native engine's triangle fan, and the vertex list and per-vertex measures that fans and strips share.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ITriangleFan
  {
    private TriangleFanState S { get { return (TriangleFanState)Native.Target(data); } }

    public double[][] pointsXYZ() { return S.Points.Select(p => (double[])p.Clone()).ToArray(); }
    public ILine* pointsAsLineCopy() { return S.AsLine(); }
    public bool getPointAtXYZ(uint index, out double[] point) { return S.PointAt(index, out point); }
    public IFace* getAsFaceCopyAt(uint index) { return S.FaceAt(index); }
    public bool getMeasures(string name, out double[] values) { return S.GetMeasures(name, out values); }
    public void setMeasures(string name, double[] values) { S.Measures[name] = values.ToList(); }
    public bool getMeasureAt(string name, uint index, out double value) { return S.GetMeasureAt(name, index, out value); }
    public bool setMeasureAt(string name, uint index, double value) { return S.SetMeasureAt(name, index, value); }
    public uint numPoints() { return (uint)S.Points.Count; }
    public void appendPointsXYZ(int count, double[] x, double[] y, double[] z) { S.Append(count, x, y, z); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public ITriangleFan* createTriangleFan(int count, double[] x, double[] y, double[] z)
    {
      TriangleFanState fan = new TriangleFanState();
      fan.Append(count, x, y, z);
      return Native.Create<ITriangleFan>(fan);
    }
  }

  internal sealed class TriangleFanState : TrianglesState
  {
    internal override int GeometryClass { get { return 22; } }

    internal override IEnumerable<FaceState> Faces()
    {
      return Enumerable.Range(1, NumParts).Select(i => FaceState.Triangle(Points[0], Points[i], Points[i + 1], Front, Back));
    }

    internal override void Reverse()
    {
      Points.Reverse(1, Math.Max(Points.Count - 1, 0));
    }
  }

  /// <summary>
  /// Vertices that make triangles, with measures per vertex.
  /// </summary>
  internal abstract unsafe class TrianglesState : SimpleSurfaceState
  {
    public List<double[]> Points = new List<double[]>();

    internal override int NumParts { get { return Math.Max(Points.Count - 2, 0); } }

    internal override IEnumerable<double[]> OwnCoords() { return Points; }

    internal void Append(int count, double[] x, double[] y, double[] z)
    {
      for (int i = 0; i < count; i++)
        Points.Add(new[] { x[i], y[i], z[i] });
    }

    internal ILine* AsLine()
    {
      return Native.Create<ILine>(new LineState { Dim3 = true, Points = Matrices.Applied(null, Points) });
    }

    internal bool PointAt(uint index, out double[] point)
    {
      point = index < Points.Count ? (double[])Points[(int)index].Clone() : null;
      return point != null || Native.Fail("There is no point at index " + index);
    }

    internal IFace* FaceAt(uint index)
    {
      FaceState face = Faces().ElementAtOrDefault((int)index);
      if (face == null)
        Native.Fail("There is no triangle at index " + index);
      return Native.Create<IFace>(face);
    }

    internal bool GetMeasures(string name, out double[] values)
    {
      List<double> kept;
      values = Measures.TryGetValue(name, out kept) ? kept.ToArray() : null;
      return values != null || Native.Fail("There is no measure named '" + name + "'");
    }

    internal bool GetMeasureAt(string name, uint index, out double value)
    {
      double[] values;
      value = GetMeasures(name, out values) && index < values.Length ? values[index] : double.NaN;
      return values != null && (index < values.Length || Native.Fail("There is no measure value at index " + index));
    }

    /// <summary>
    /// A measure set at one vertex is made for all of them, NaN where not set.
    /// </summary>
    internal bool SetMeasureAt(string name, uint index, double value)
    {
      if (index >= Points.Count)
        return Native.Fail("There is no point at index " + index);
      if (!Measures.ContainsKey(name))
        Measures[name] = Points.Select(p => double.NaN).ToList();
      while (Measures[name].Count < Points.Count)
        Measures[name].Add(double.NaN);
      Measures[name][(int)index] = value;
      return true;
    }
  }
}
