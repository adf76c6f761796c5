// Stand-in for the native engine's triangle strip: every three consecutive vertices make a triangle, every other one turned.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ITriangleStrip
  {
    private TriangleStripState S { get { return (TriangleStripState)Native.Target(data); } }

    public double[][] pointsXYZ() { return S.Points.Select(p => (double[])p.Clone()).ToArray(); }
    public ILine* pointsAsLineCopy() { return S.AsLine(); }
    public bool getPointAtXYZ(uint index, out double[] point) { return S.PointAt(index, out point); }
    public IFace* getAsFaceCopyAt(uint index) { return S.FaceAt(index); }
    public bool getMeasures(string name, out double[] values) { return S.GetMeasures(name, out values); }
    public void setMeasures(string name, double[] values) { S.Measures[name] = values.ToList(); }
    public bool setMeasureAt(string name, uint index, double value) { return S.SetMeasureAt(name, index, value); }
    public bool getMeasureAt(string name, uint index, out double value) { return S.GetMeasureAt(name, index, out value); }
    public uint numPoints() { return (uint)S.Points.Count; }
    public bool isFlipped() { return S.Flipped; }
    public void appendPointsXYZ(int count, double[] x, double[] y, double[] z) { S.Append(count, x, y, z); }

    /// <summary>
    /// The vertices of a strip that is not flipped and makes the same triangles: a flipped strip
    /// gets its first vertex twice, which shifts the turn of every triangle by one.
    /// </summary>
    public ILine* getPointsAsLineCopyWithOrientationResolved(string resolutionMethod)
    {
      ILine* line = S.AsLine();
      if (S.Flipped && S.Points.Count > 0)
        Native.State<LineState>(line).Points.Insert(0, (double[])S.Points[0].Clone());
      return line;
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public ITriangleStrip* createTriangleStrip(int count, double[] x, double[] y, double[] z)
    {
      TriangleStripState strip = new TriangleStripState();
      strip.Append(count, x, y, z);
      return Native.Create<ITriangleStrip>(strip);
    }
  }

  internal sealed class TriangleStripState : TrianglesState
  {
    /// <summary>
    /// When set, the first triangle is turned instead of the second.
    /// </summary>
    public bool Flipped;

    internal override int GeometryClass { get { return 21; } }

    internal override IEnumerable<FaceState> Faces()
    {
      return Enumerable.Range(0, NumParts).Select(i => (i % 2 == 1) != Flipped
        ? FaceState.Triangle(Points[i + 1], Points[i], Points[i + 2], Front, Back)
        : FaceState.Triangle(Points[i], Points[i + 1], Points[i + 2], Front, Back));
    }

    internal override void Reverse()
    {
      Flipped = !Flipped;
    }
  }
}
