// Stand-in for the native engine's box: two corners and an optional matrix.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IBox
  {
    private BoxState S { get { return (BoxState)Native.Target(data); } }

    public double[] getLocalSize() { return Surfaces.Minus(S.Corner(false), S.Corner(true)); }
    public double[] getLocalPoint(bool first) { return (double[])(first ? S.First : S.Second).Clone(); }
    public void setLocalPoint(bool first, double x, double y, double z) { new[] { x, y, z }.CopyTo(first ? S.First : S.Second, 0); }
    public IPoint* getLocalCorner(bool min) { return Native.Create<IPoint>(new PointState { Dim3 = true, P = S.Corner(min) }); }
    public IBRepSolid* asBrepSolidCopy() { return Native.Create<IBRepSolid>(S.AsBRep()); }
    public IExtrusion* asExtrusion() { return Native.Create<IExtrusion>(S.AsExtrusion()); }
    public double[,] getTransformationMatrix() { return Matrices.To(S.Matrix); }
    public void setTransformationMatrix(double[,] matrix) { S.Matrix = Matrices.From(matrix); }
    public double[] getCenter() { return S.Center(); }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public void removeTransformationMatrix() { S.Matrix = null; }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IBox* createBox(double[] first, double[] second, double[,] matrix)
    {
      return Native.Create<IBox>(new BoxState { First = first, Second = second, Matrix = Matrices.From(matrix) });
    }
  }

  internal sealed class BoxState : SimpleSolidState
  {
    public double[] First = new double[3];
    public double[] Second = new double[3];
    public double[] Matrix;
    public bool InsideOut;

    internal override int GeometryClass { get { return 25; } }

    internal override IEnumerable<double[]> OwnCoords() { return new[] { First, Second }; }

    internal double[] Corner(bool min)
    {
      return Enumerable.Range(0, 3).Select(i => min ? Math.Min(First[i], Second[i]) : Math.Max(First[i], Second[i])).ToArray();
    }

    internal double[] Center()
    {
      double[] center = Enumerable.Range(0, 3).Select(i => (First[i] + Second[i]) / 2).ToArray();
      return Matrices.Applied(Matrix, new[] { center })[0];
    }

    /// <summary>
    /// The bottom, counter-clockwise seen from above.
    /// </summary>
    private List<double[]> Bottom()
    {
      double[] lo = Corner(true), hi = Corner(false);
      return new List<double[]> { lo, new[] { hi[0], lo[1], lo[2] }, new[] { hi[0], hi[1], lo[2] }, new[] { lo[0], hi[1], lo[2] } };
    }

    internal override IEnumerable<FaceState> Faces()
    {
      List<FaceState> faces = Prism(new List<List<double[]>> { Bottom() }, new[] { 0, 0, Corner(false)[2] - Corner(true)[2] });
      foreach (FaceState face in faces)
      {
        face.Rings = face.Rings.Select(r => Matrices.Applied(Matrix, r)).ToList();
        if (InsideOut)
          face.Reverse();
      }
      return faces;
    }

    internal ExtrusionState AsExtrusion()
    {
      double[] height = { 0, 0, Corner(false)[2] - Corner(true)[2] };
      ExtrusionState extrusion = new ExtrusionState { Base = new FaceState { Rings = { Surfaces.Ring(Bottom(), 1) } }, Vector = height, Front = Front.Copy(), Back = Back.Copy() };
      if (InsideOut)
        extrusion.Reverse();
      if (Matrix != null)
        extrusion.Transform(Matrix);
      return extrusion;
    }

    internal override void Reverse() { InsideOut = !InsideOut; }

    /// <summary>
    /// The corners stay as they are; the transform goes into the matrix, which keeps the shape.
    /// </summary>
    internal override void Transform(double[] m)
    {
      Matrix = Compose(m, Matrix ?? Matrices.Identity);
    }
  }
}
