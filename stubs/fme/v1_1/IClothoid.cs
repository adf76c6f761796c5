// Stand-in for the native engine's clothoid: a curve whose curvature changes evenly along its length, in local coordinates placed by a matrix.
using System;
using System.Collections.Generic;

namespace fme.v1_1
{
  internal unsafe partial struct IClothoid
  {
    /// <summary>
    /// The geometry class number of a clothoid, which FMEOGeometryClass has no value for.
    /// </summary>
    internal const int ClothoidGeometryClass = 42;

    private ClothoidState S { get { return (ClothoidState)Native.Target(data); } }

    public double getEndCurvature() { return S.EndCurvature; }
    public void setEndCurvature(double curvature)
    {
      S.EndCurvature = curvature;
      S.Start = S.End = null;
    }
    public double getLocalLength() { return S.LocalLength; }
    public void setLocalLength(double length)
    {
      S.LocalLength = length;
      S.Start = S.End = null;
    }
    public double getLocalEndZ() { return S.LocalEndZ; }
    public void setLocalEndZ(double z)
    {
      S.LocalEndZ = z;
      S.Start = S.End = null;
    }
    public double[] getLocalStartCoord() { return (double[])S.LocalStart.Clone(); }
    public void setLocalStartCoord(double x, double y, double z)
    {
      S.LocalStart = new[] { x, y, z };
      S.Start = S.End = null;
    }
    public double getStartDirection() { return S.StartDirection; }
    public void setStartDirection(double degrees)
    {
      S.StartDirection = degrees;
      S.Start = S.End = null;
    }
    public double getStartCurvature() { return S.StartCurvature; }
    public void setStartCurvature(double curvature)
    {
      S.StartCurvature = curvature;
      S.Start = S.End = null;
    }
    public bool hasTransformationMatrix() { return S.Matrix != null; }
    public bool removeTransformationMatrix() { return S.RemoveMatrix(); }
    public double[,] getTransformationMatrix() { return S.ToArray(); }
    public bool setTransformationMatrix(double[,] matrix) { return S.SetMatrix(matrix); }
  }

  /// <summary>
  /// The local form: start point, start direction (degrees), curvature at the start and end,
  /// length, and the z the local run climbs to.
  /// </summary>
  internal sealed class ClothoidState : OrientedState
  {
    public double[] LocalStart = new double[3];
    public double LocalEndZ;
    public double StartDirection;
    public double StartCurvature;
    public double EndCurvature;
    public double LocalLength;

    internal override int GeometryClass { get { return IClothoid.ClothoidGeometryClass; } }

    /// <summary>
    /// The direction (radians) at a distance along the clothoid.
    /// </summary>
    internal double Heading(double s)
    {
      return StartDirection * Math.PI / 180 + StartCurvature * s + (LocalLength == 0 ? 0 : (EndCurvature - StartCurvature) * s * s / (2 * LocalLength));
    }

    /// <summary>
    /// Steps the curvature along the length in 64 even steps.
    /// </summary>
    internal override List<double[]> LocalStroke()
    {
      const int n = 64;
      double x = LocalStart[0], y = LocalStart[1], h = LocalLength / n;
      List<double[]> pts = new List<double[]> { new[] { x, y, LocalStart[2] } };
      for (int i = 1; i <= n; i++)
      {
        double a = Heading((i - 0.5) * h);
        x += h * Math.Cos(a);
        y += h * Math.Sin(a);
        pts.Add(new[] { x, y, LocalStart[2] + (LocalEndZ - LocalStart[2]) * i / n });
      }
      return pts;
    }

    internal override bool Bake(double[] m)
    {
      double c = m[0], s = m[4], k = Math.Sqrt(c * c + s * s);
      if (k == 0 || Math.Abs(m[5] - c) > 1e-9 * k || Math.Abs(m[1] + s) > 1e-9 * k)
        return Native.Fail("Only a rotation, offset and even scale can be folded into a clothoid");
      Apply(m, LocalStart);
      LocalEndZ = m[10] * LocalEndZ + m[11];
      StartDirection += Math.Atan2(s, c) * 180 / Math.PI;
      LocalLength *= k;
      StartCurvature /= k;
      EndCurvature /= k;
      return true;
    }

    internal override void Reverse()
    {
      List<double[]> pts = LocalStroke();
      double direction = Heading(LocalLength) * 180 / Math.PI + 180, startCurvature = StartCurvature;
      LocalEndZ = LocalStart[2];
      LocalStart = pts[pts.Count - 1];
      StartDirection = direction;
      StartCurvature = -EndCurvature;
      EndCurvature = -startCurvature;
      ReverseEnds();
    }
  }
}
