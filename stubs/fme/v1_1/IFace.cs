// Stand-in for the native engine's face: boundary rings (outer first) in local coordinates and an optional matrix to world ones.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IFace
  {
    private FaceState S { get { return (FaceState)Native.Target(data); } }

    public IArea* asArea(bool local) { return Native.Create<IArea>(FaceState.Area(local ? S.Rings : S.World())); }
    public double[] normal() { return S.Normal(); }
    public double[,] getTransformationMatrix() { return Matrices.To(S.Matrix); }
    public void setTransformationMatrix(double[,] matrix) { S.Matrix = Matrices.From(matrix); }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public void removeTransformationMatrix() { S.Matrix = null; }
    public void addInnerBoundary(IGeometry* boundary, int mode) { S.Rings.AddRange(Surfaces.Rings(Native.State<GeometryState>(boundary), mode)); }
    public void setArea(IGeometry* area, int mode) { S.Rings = Surfaces.Rings(Native.State<GeometryState>(area), mode); }
    public bool isConvex() { return S.IsConvex(); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IFace* createFace(IGeometry* boundary, int mode, double[,] matrix)
    {
      return Native.Create<IFace>(new FaceState { Rings = Surfaces.Rings(Native.State<GeometryState>(boundary), mode), Matrix = Matrices.From(matrix) });
    }

    public IFace* createFaceXYZ(uint count, double[] x, double[] y, double[] z, int mode, double[,] matrix)
    {
      List<double[]> ring = Surfaces.Ring(Enumerable.Range(0, (int)count).Select(i => new[] { x[i], y[i], z[i] }), mode);
      return Native.Create<IFace>(new FaceState { Rings = { ring }, Matrix = Matrices.From(matrix) });
    }
  }

  internal sealed class FaceState : SimpleSurfaceState
  {
    public List<List<double[]>> Rings = new List<List<double[]>>();
    public double[] Matrix;

    internal override int GeometryClass { get { return 19; } }

    internal static FaceState Of(IEnumerable<List<double[]>> rings, SurfaceSide front, SurfaceSide back)
    {
      return new FaceState { Rings = rings.ToList(), Front = front.Copy(), Back = back.Copy() };
    }

    internal static FaceState Triangle(double[] a, double[] b, double[] c, SurfaceSide front, SurfaceSide back)
    {
      return Of(new[] { Surfaces.Ring(new[] { a, b, c }, 1) }, front, back);
    }

    /// <summary>
    /// A polygon of one ring, or a donut of several, with copies of the rings.
    /// </summary>
    internal static AreaState Area(List<List<double[]>> rings)
    {
      List<PolygonState> polygons = rings.Select(r => new PolygonState { Dim3 = true, Boundary = new LineState { Dim3 = true, Points = Matrices.Applied(null, r) } }).ToList();
      return polygons.Count == 1 ? polygons[0] : new DonutState { Dim3 = true, Outer = polygons.FirstOrDefault(), Inners = polygons.Skip(1).Cast<SimpleAreaState>().ToList() };
    }

    internal override IEnumerable<double[]> OwnCoords() { return Rings.SelectMany(r => r); }

    internal override IEnumerable<FaceState> Faces() { yield return this; }

    internal override void Reverse() { Rings.ForEach(r => r.Reverse()); }

    internal override void Transform(double[] m)
    {
      if (Matrix != null)
        Matrix = Compose(m, Matrix);
      else
        base.Transform(m);
    }

    internal List<List<double[]>> World() { return Rings.Select(r => Matrices.Applied(Matrix, r)).ToList(); }

    internal double[] Normal() { return Surfaces.Unit(Rings.Count == 0 ? new double[3] : Surfaces.Newell(World()[0])); }

    /// <summary>
    /// The area in 3D: the outer ring's less the holes'.
    /// </summary>
    internal double PlaneArea()
    {
      return World().Select((r, i) => (i == 0 ? 1 : -1) * Surfaces.Length(Surfaces.Newell(r)) / 2).Sum();
    }

    /// <summary>
    /// Convex when every turn of the outer ring goes the way of its normal.
    /// </summary>
    internal bool IsConvex()
    {
      List<double[]> r = Rings.Count == 0 ? new List<double[]>() : World()[0];
      double[] n = Surfaces.Newell(r);
      return Enumerable.Range(0, r.Count).All(i => Surfaces.Dot(n, Surfaces.Cross(Surfaces.Minus(r[(i + 1) % r.Count], r[i]), Surfaces.Minus(r[(i + 2) % r.Count], r[(i + 1) % r.Count]))) >= -1e-9);
    }
  }
}
