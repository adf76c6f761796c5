// Stand-in for the native engine's ellipse: a centre, two radii, a rotation and an orientation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IEllipse
  {
    private EllipseState S { get { return (EllipseState)Native.Target(data); } }

    public double getRotation() { return S.Rotation; }
    public void setRotation(double rotation) { S.Rotation = rotation; }
    public double getPrimaryRadius() { return S.Primary; }
    public void setPrimaryRadius(double radius) { S.Primary = radius; }
    public double getSecondaryRadius() { return S.Secondary; }
    public void setSecondaryRadius(double radius) { S.Secondary = radius; }
    public ILine* getAsLine() { return Native.Create<ILine>(new LineState { Points = S.Ring(), Dim3 = S.Dim3 }); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IEllipse* createEllipseByCenterPoint(IPoint* center, double primary, double secondary, double rotation, int orientation)
    {
      PointState c = Native.State<PointState>(center);
      return Native.Create<IEllipse>(new EllipseState
      {
        Center = (double[])c.P.Clone(), Dim3 = c.Dim3, Primary = primary, Secondary = secondary, Rotation = rotation, Orientation = orientation
      });
    }
  }

  /// <summary>
  /// Rotation of the primary axis in degrees; orientation 0 runs counter-clockwise (the right
  /// hand rule), 1 clockwise.
  /// </summary>
  internal sealed class EllipseState : SimpleAreaState
  {
    public double[] Center = new double[3];
    public double Primary;
    public double Secondary;
    public double Rotation;
    public int Orientation;

    internal override int GeometryClass { get { return 4; } }

    internal override IEnumerable<double[]> OwnCoords()
    {
      yield return Center;
    }

    internal override IEnumerable<double[]> Outline()
    {
      return Ring();
    }

    internal override double Area()
    {
      return Math.PI * Primary * Secondary;
    }

    internal override bool IsConvex()
    {
      return true;
    }

    /// <summary>
    /// The boundary stroked every 5 degrees, closed on its first point.
    /// </summary>
    internal override List<double[]> Ring()
    {
      double r = Rotation * Math.PI / 180, turn = Orientation == 0 ? 1 : -1;
      List<double[]> ring = Enumerable.Range(0, 72).Select(k =>
      {
        double x = Primary * Math.Cos(turn * k * Math.PI / 36), y = Secondary * Math.Sin(turn * k * Math.PI / 36);
        return new[] { Center[0] + x * Math.Cos(r) - y * Math.Sin(r), Center[1] + x * Math.Sin(r) + y * Math.Cos(r), Center[2] };
      }).ToList();
      ring.Add((double[])ring[0].Clone());
      return ring;
    }

    internal override void ReverseRing()
    {
      Orientation = 1 - Orientation;
    }

    internal override CurveState BoundaryCurve()
    {
      return new LineState { Points = Ring(), Dim3 = Dim3 };
    }

    /// <summary>
    /// The centre moves with the matrix; the radii and rotation follow the two axes through its
    /// xy part, and a mirroring matrix turns the orientation.
    /// </summary>
    internal override void Transform(double[] m)
    {
      double r = Rotation * Math.PI / 180;
      double[] a = { m[0] * Math.Cos(r) + m[1] * Math.Sin(r), m[4] * Math.Cos(r) + m[5] * Math.Sin(r) };
      double[] b = { -m[0] * Math.Sin(r) + m[1] * Math.Cos(r), -m[4] * Math.Sin(r) + m[5] * Math.Cos(r) };
      base.Transform(m);
      Primary *= Math.Sqrt(a[0] * a[0] + a[1] * a[1]);
      Secondary *= Math.Sqrt(b[0] * b[0] + b[1] * b[1]);
      Rotation = Math.Atan2(a[1], a[0]) * 180 / Math.PI;
      if (a[0] * b[1] - a[1] * b[0] < 0)
        ReverseRing();
    }
  }
}
