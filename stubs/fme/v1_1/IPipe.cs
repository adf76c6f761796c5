// Stand-in for the native engine's pipe: a sweep path with outer and inner radii and an optional matrix.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IPipe
  {
    private PipeState S { get { return (PipeState)Native.Target(data); } }

    public double getOuterRadius() { return S.Outer; }
    public void setOuterRadius(double radius) { S.Outer = radius; }
    public double getInnerRadius() { return S.Inner; }
    public void setInnerRadius(double radius) { S.Inner = radius; }
    public void setSweepPath(ICurve* path) { S.Path = Native.State<CurveState>(path); }
    public double[,] getTransformationMatrix() { return Matrices.To(S.Matrix); }
    public void setTransformationMatrix(double[,] matrix) { S.Matrix = Matrices.From(matrix); }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public void removeTransformationMatrix() { S.Matrix = null; }

    public ICurve* getSweepPath()
    {
      if (S.Path == null)
        Native.Fail("The pipe has no sweep path");
      return Native.Create<ICurve>(S.Path);
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IPipe* createPipe(ICurve* path, double outerRadius, double innerRadius, double[,] matrix)
    {
      return Native.Create<IPipe>(new PipeState { Path = Native.State<CurveState>(path), Outer = outerRadius, Inner = innerRadius, Matrix = Matrices.From(matrix) });
    }
  }

  /// <summary>
  /// It has no faces: its measures come from the length of its path.
  /// </summary>
  internal sealed class PipeState : SimpleSolidState
  {
    public CurveState Path;
    public double Outer;
    public double Inner;
    public double[] Matrix;
    public bool InsideOut;

    internal override int GeometryClass { get { return 41; } }

    internal override IEnumerable<GeometryState> Children() { return Path == null ? Enumerable.Empty<GeometryState>() : new[] { Path }; }

    private List<double[]> World() { return Path == null ? new List<double[]>() : Matrices.Applied(Matrix, Path.Stroke()); }

    private double Length()
    {
      List<double[]> path = World();
      return path.Zip(path.Skip(1), (a, b) => Surfaces.Length(Surfaces.Minus(b, a))).Sum();
    }

    internal override IEnumerable<FaceState> Faces() { return Enumerable.Empty<FaceState>(); }

    internal override IEnumerable<List<double[]>> Wires() { return new[] { World() }; }

    /// <summary>
    /// The path grown by the outer radius.
    /// </summary>
    internal override IEnumerable<double[]> Outline()
    {
      return World().SelectMany(p => new[] { p.Select(c => c - Outer).ToArray(), p.Select(c => c + Outer).ToArray() });
    }

    internal override double Area() { return 2 * Math.PI * (Outer + Inner) * Length(); }

    internal override double Volume() { return (InsideOut ? -1 : 1) * Math.PI * (Outer * Outer - Inner * Inner) * Length(); }

    internal override void Reverse() { InsideOut = !InsideOut; }

    /// <summary>
    /// A transform that stretches x, y and z alike (a uniform scale) scales the radii too; any
    /// other leaves them, as an offset or rotation does.
    /// </summary>
    internal override void Transform(double[] m)
    {
      double[] stretch = Enumerable.Range(0, 3).Select(j => Surfaces.Length(new[] { m[j], m[4 + j], m[8 + j] }))
        .ToArray();
      if (Math.Abs(stretch[1] - stretch[0]) <= Tolerance && Math.Abs(stretch[2] - stretch[0]) <= Tolerance)
      {
        Outer *= stretch[0];
        Inner *= stretch[0];
      }
      if (Matrix != null)
        Matrix = Compose(m, Matrix);
      else if (Path != null)
        Path.Transform(m);
    }
  }
}
