// Stand-in for the native engine's rectangle face: two corners (x and y apart, z following y) and an optional matrix.
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IRectangleFace
  {
    private RectangleFaceState S { get { return (RectangleFaceState)Native.Target(data); } }

    public double[] getLocalPoint(bool first) { return (double[])(first ? S.First : S.Second).Clone(); }
    public void setLocalPoint(bool first, double x, double y, double z) { new[] { x, y, z }.CopyTo(first ? S.First : S.Second, 0); }
    public IFace* asFaceCopy() { return Native.Create<IFace>(S.Faces().First()); }
    public ILine* boundaryAsLine() { return Native.Create<ILine>(new LineState { Dim3 = true, Points = S.Faces().First().Rings[0] }); }
    public double[,] getTransformationMatrix() { return Matrices.To(S.Matrix); }
    public void setTransformationMatrix(double[,] matrix) { S.Matrix = Matrices.From(matrix); }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public void removeTransformationMatrix() { S.Matrix = null; }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IRectangleFace* createRectangleFace(double[] first, double[] second, double[,] matrix)
    {
      return Native.Create<IRectangleFace>(new RectangleFaceState { First = first, Second = second, Matrix = Matrices.From(matrix) });
    }
  }

  internal sealed class RectangleFaceState : SimpleSurfaceState
  {
    public double[] First = new double[3];
    public double[] Second = new double[3];
    public double[] Matrix;

    internal override int GeometryClass { get { return 29; } }

    internal override IEnumerable<double[]> OwnCoords() { return new[] { First, Second }; }

    internal override IEnumerable<FaceState> Faces()
    {
      double[] a = First, b = Second;
      List<double[]> corners = new List<double[]> { a, new[] { b[0], a[1], a[2] }, b, new[] { a[0], b[1], b[2] } };
      yield return FaceState.Of(new[] { Surfaces.Ring(Matrices.Applied(Matrix, corners), 1) }, Front, Back);
    }

    internal override void Reverse()
    {
      double x = First[0];
      First[0] = Second[0];
      Second[0] = x;
    }

    /// <summary>
    /// The corners stay as they are; the transform goes into the matrix, which keeps the shape.
    /// </summary>
    internal override void Transform(double[] m)
    {
      Matrix = Compose(m, Matrix ?? Matrices.Identity);
    }
  }
}
