// Stand-in for the native engine's arc: an elliptical arc about a centre, in its centre, 3-point and bulge forms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IArc
  {
    private ArcState S { get { return (ArcState)Native.Target(data); } }

    public void getPropertiesAsCentered(IPoint* center, out double rotation, out double primaryRadius, out double secondaryRadius, out double startAngle, out double sweepAngle)
    {
      getCenterPoint(center);
      rotation = S.Rotation;
      primaryRadius = S.PrimaryRadius;
      secondaryRadius = S.SecondaryRadius;
      startAngle = S.StartAngle;
      sweepAngle = S.SweepAngle;
    }
    public void getCenterPoint(IPoint* point) { Native.State<PointState>(point).Set(S.Center, S.Dim3); }
    public void setCenterPoint(IPoint* point)
    {
      S.Center = (double[])Native.State<PointState>(point).P.Clone();
      S.Start = S.End = null;
    }
    public void getMidPoint(IPoint* point) { Native.State<PointState>(point).Set(S.At(S.StartAngle + S.SweepAngle / 2), S.Dim3); }
    public bool setMidPoint(IPoint* point)
    {
      List<double[]> p = S.Stroke();
      return S.Fit3(p[0], Native.State<PointState>(point).P, p[p.Count - 1]);
    }
    public bool getBulge(out double bulge)
    {
      bulge = Math.Tan(S.SweepAngle * Math.PI / 720);
      return S.IsCircular() || Native.Fail("An elliptical arc has no bulge");
    }
    public IPath* bisectArc()
    {
      ArcState first = Native.Copy(S), second = Native.Copy(S);
      first.Keep(0, 0.5);
      second.Keep(0.5, 1);
      return Native.Create<IPath>(new PathState { Parts = { first, second } });
    }
    public bool isCW() { return S.SweepAngle < 0; }
    public bool isCircular() { return S.IsCircular(); }
    public bool hasExplicitEndpoints() { return S.EndCoords().Any(); }
    public int getOptimalArcTypeRetrieval() { return S.Type; }
    public double getRotation() { return S.Rotation; }
    public double getStartAngle() { return S.StartAngle; }
    public double getSweepAngle() { return S.SweepAngle; }
    public double getPrimaryRadius() { return S.PrimaryRadius; }
    public double getSecondaryRadius() { return S.SecondaryRadius; }
    public void setStartAngle(double angle)
    {
      S.StartAngle = angle;
      S.Start = S.End = null;
    }
    public void setSweepAngle(double angle)
    {
      S.SweepAngle = angle;
      S.Start = S.End = null;
    }
    public void setPrimaryRadius(double radius)
    {
      S.PrimaryRadius = radius;
      S.Start = S.End = null;
    }
    public void setSecondaryRadius(double radius)
    {
      S.SecondaryRadius = radius;
      S.Start = S.End = null;
    }
    public void setRotation(double rotation)
    {
      S.Rotation = rotation;
      S.Start = S.End = null;
    }
    public bool convertToArcByCenterPoint() { return S.Convert(0); }
    public bool convertToArcBy3Points() { return S.Convert(3); }
    public bool convertToArcByBulge() { return S.Convert(2); }
  }

  /// <summary>
  /// Angles in degrees, counter-clockwise; a point at parametric angle t lies at
  /// centre + rotate(rotation) * (primaryRadius cos t, secondaryRadius sin t). Measures keep their
  /// values at the start, middle and end. Type is the FMEOArcType the arc was made in.
  /// </summary>
  internal sealed class ArcState : SegmentState
  {
    public double[] Center = new double[3];
    public double Rotation;
    public double PrimaryRadius;
    public double SecondaryRadius;
    public double StartAngle;
    public double SweepAngle;
    public int Type;

    internal override int GeometryClass { get { return 9; } }

    internal override IEnumerable<double[]> OwnCoords()
    {
      return EndCoords().Concat(new[] { Center });
    }

    internal double[] At(double degrees)
    {
      double t = degrees * Math.PI / 180, r = Rotation * Math.PI / 180;
      double x = PrimaryRadius * Math.Cos(t), y = SecondaryRadius * Math.Sin(t);
      return new[] { Center[0] + x * Math.Cos(r) - y * Math.Sin(r), Center[1] + x * Math.Sin(r) + y * Math.Cos(r), Center[2] };
    }

    /// <summary>
    /// Stroked at most 5 degrees apart.
    /// </summary>
    internal override List<double[]> Stroke()
    {
      int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(SweepAngle) / 5));
      return Ends(Enumerable.Range(0, n + 1).Select(i => At(StartAngle + SweepAngle * i / n)).ToList());
    }

    internal bool IsCircular()
    {
      return Math.Abs(PrimaryRadius - SecondaryRadius) <= 1e-9 * Math.Abs(PrimaryRadius);
    }

    internal bool Convert(int type)
    {
      if (type != 0 && !IsCircular())
        return Native.Fail("An elliptical arc has no 3-point or bulge form");
      if (type == 0)
        Start = End = null;
      Type = type;
      return true;
    }

    /// <summary>
    /// The axes go through the matrix's xy part; the image of an ellipse is an ellipse, whose axes
    /// lie where the image of the old axes is longest and shortest.
    /// </summary>
    internal override void Transform(double[] m)
    {
      double r = Rotation * Math.PI / 180, ux = PrimaryRadius * Math.Cos(r), uy = PrimaryRadius * Math.Sin(r);
      double vx = -SecondaryRadius * Math.Sin(r), vy = SecondaryRadius * Math.Cos(r);
      double[] u = { m[0] * ux + m[1] * uy, m[4] * ux + m[5] * uy }, v = { m[0] * vx + m[1] * vy, m[4] * vx + m[5] * vy };
      base.Transform(m);
      double t = Math.Atan2(2 * (u[0] * v[0] + u[1] * v[1]), u[0] * u[0] + u[1] * u[1] - v[0] * v[0] - v[1] * v[1]) / 2;
      double[] a = { u[0] * Math.Cos(t) + v[0] * Math.Sin(t), u[1] * Math.Cos(t) + v[1] * Math.Sin(t) };
      double[] b = { v[0] * Math.Cos(t) - u[0] * Math.Sin(t), v[1] * Math.Cos(t) - u[1] * Math.Sin(t) };
      Rotation = Math.Atan2(a[1], a[0]) * 180 / Math.PI;
      PrimaryRadius = Math.Sqrt(a[0] * a[0] + a[1] * a[1]);
      SecondaryRadius = Math.Sqrt(b[0] * b[0] + b[1] * b[1]);
      StartAngle -= t * 180 / Math.PI;
      if (a[0] * b[1] - a[1] * b[0] < 0)
      {
        StartAngle = -StartAngle;
        SweepAngle = -SweepAngle;
      }
    }

    internal override void Reverse()
    {
      StartAngle += SweepAngle;
      SweepAngle = -SweepAngle;
      ReverseEnds();
    }

    internal override double Length(bool dim3)
    {
      return IsCircular() ? Math.Abs(PrimaryRadius * SweepAngle * Math.PI / 180) : base.Length(dim3);
    }

    internal override bool Cut(double from, double to, bool dim3)
    {
      double length = Length(dim3);
      if (!IsCircular() || length == 0)
        return Native.Fail("The stand-in snips circular arcs only");
      Keep(from / length, to / length);
      return true;
    }

    /// <summary>
    /// Keeps the part of the sweep between two fractions of it.
    /// </summary>
    internal void Keep(double from, double to)
    {
      foreach (string name in Measures.Keys.ToList())
      {
        List<double> v = Measures[name];
        Measures[name] = new List<double> { Interpolate(v, from), Interpolate(v, (from + to) / 2), Interpolate(v, to) };
      }
      Start = from == 0 ? Start : null;
      End = to == 1 ? End : null;
      StartAngle += SweepAngle * from;
      SweepAngle *= to - from;
    }

    /// <summary>
    /// The circular arc from a through m to b.
    /// </summary>
    internal bool Fit3(double[] a, double[] m, double[] b)
    {
      double d = 2 * (a[0] * (m[1] - b[1]) + m[0] * (b[1] - a[1]) + b[0] * (a[1] - m[1]));
      if (d == 0)
        return Native.Fail("The three points of the arc lie on one line");
      double a2 = a[0] * a[0] + a[1] * a[1], m2 = m[0] * m[0] + m[1] * m[1], b2 = b[0] * b[0] + b[1] * b[1];
      Center = new[] { (a2 * (m[1] - b[1]) + m2 * (b[1] - a[1]) + b2 * (a[1] - m[1])) / d, (a2 * (b[0] - m[0]) + m2 * (a[0] - b[0]) + b2 * (m[0] - a[0])) / d, a[2] };
      double sweep = NormalizedDegrees(Angle(b) - Angle(a)), mid = NormalizedDegrees(Angle(m) - Angle(a));
      Circle(a, b, mid < sweep ? sweep : sweep - 360, 3);
      return true;
    }

    /// <summary>
    /// The circular arc from a to b that sweeps the given degrees (positive counter-clockwise).
    /// </summary>
    internal bool Chord(double[] a, double[] b, double sweep, int type)
    {
      double dx = b[0] - a[0], dy = b[1] - a[1], k = 0.5 / Math.Tan(sweep * Math.PI / 360);
      if ((dx == 0 && dy == 0) || sweep == 0 || Math.Abs(sweep) >= 360)
        return Native.Fail("No arc sweeps " + sweep + " degrees between the two points");
      Center = new[] { (a[0] + b[0]) / 2 - dy * k, (a[1] + b[1]) / 2 + dx * k, a[2] };
      Circle(a, b, sweep, type);
      return true;
    }

    /// <summary>
    /// The given end points stay as the arc's explicit ends.
    /// </summary>
    private void Circle(double[] start, double[] end, double sweep, int type)
    {
      PrimaryRadius = SecondaryRadius = Math.Sqrt(Math.Pow(start[0] - Center[0], 2) + Math.Pow(start[1] - Center[1], 2));
      Rotation = 0;
      StartAngle = Angle(start);
      SweepAngle = sweep;
      Type = type;
      Start = (double[])start.Clone();
      End = (double[])end.Clone();
    }

    private double Angle(double[] p)
    {
      return Math.Atan2(p[1] - Center[1], p[0] - Center[0]) * 180 / Math.PI;
    }

    private static double NormalizedDegrees(double degrees)
    {
      return (degrees % 360 + 360) % 360;
    }
  }
}
