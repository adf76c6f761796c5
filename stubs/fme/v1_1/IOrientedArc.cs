// Stand-in for the native engine's oriented arc: an arc in local coordinates placed by a matrix.
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IOrientedArc
  {
    private OrientedArcState S { get { return (OrientedArcState)Native.Target(data); } }

    public IArc* getArcInLocalCoordinates() { return Native.Create<IArc>(Native.Copy(S.Arc)); }

    /// <summary>
    /// The arc is given in world coordinates and the matrix takes it into local ones, so the
    /// oriented arc keeps the arc moved by the matrix, and the matrix's inverse.
    /// </summary>
    public bool setArc(IArc* arc, double[,] matrix)
    {
      double[] m = OrientedState.FromArray(matrix), inverse = m == null ? null : OrientedArcState.Invert(m);
      if (inverse == null)
        return Native.Fail("The matrix is no invertible 3x4, 4x4 or 3x3 matrix");
      S.Arc = Native.Copy(Native.State<ArcState>(arc));
      S.Arc.Transform(m);
      S.Matrix = inverse;
      S.Start = S.End = null;
      return true;
    }
    public void setArcInLocalCoordinates(IArc* arc)
    {
      S.Arc = Native.Copy(Native.State<ArcState>(arc));
      S.Start = S.End = null;
    }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public bool removeTransformationMatrix() { return S.RemoveMatrix(); }
    public double[,] getTransformationMatrix() { return S.ToArray(); }
    public bool setTransformationMatrix(double[,] matrix) { return S.SetMatrix(matrix); }
  }

  internal sealed class OrientedArcState : OrientedState
  {
    public ArcState Arc = new ArcState();

    internal override int GeometryClass { get { return 38; } }

    internal override List<double[]> LocalStroke()
    {
      return Arc.Stroke();
    }

    internal override bool Bake(double[] m)
    {
      Arc.Transform(m);
      return true;
    }

    internal override void Reverse()
    {
      Arc.Reverse();
      ReverseEnds();
    }

    /// <summary>
    /// The inverse of a 3x4 affine matrix (the first three rows of a longer one); null when it has none.
    /// </summary>
    internal static double[] Invert(double[] m)
    {
      double a = m[0], b = m[1], c = m[2], d = m[4], e = m[5], f = m[6], g = m[8], h = m[9], i = m[10];
      double det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
      if (det == 0)
        return null;
      double[] r = { (e * i - f * h) / det, (c * h - b * i) / det, (b * f - c * e) / det, 0, (f * g - d * i) / det, (a * i - c * g) / det, (c * d - a * f) / det, 0,
        (d * h - e * g) / det, (b * g - a * h) / det, (a * e - b * d) / det, 0 };
      for (int k = 0; k < 3; k++)
        r[4 * k + 3] = -(r[4 * k] * m[3] + r[4 * k + 1] * m[7] + r[4 * k + 2] * m[11]);
      return r;
    }
  }
}
