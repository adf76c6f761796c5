// Stand-in for the native engine's ellipse: a centre, two radii, a rotation and an orientation; its boundary is a closed arc.
using System;
using System.Collections.Generic;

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
    public ILine* getAsLine() { return Native.Create<ILine>(S.BoundaryCurve().ToLine()); }
    public IArc* getBoundaryAsArc() { return Native.Create<IArc>(S.BoundaryCurve()); }
    public void setBoundary(IArc* boundary) { S.Take(Native.State<ArcState>(boundary)); }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IEllipse* createEllipseByArc(IArc* boundary) { return Native.Create<IEllipse>(EllipseState.Of(Native.State<ArcState>(boundary))); }

    public IEllipse* createEllipseByCenterPoint(IPoint* center, double primary, double secondary, double rotation, int orientation)
    {
      PointState c = Native.State<PointState>(center);
      return Native.Create<IEllipse>(new EllipseState
      {
        Center = (double[])c.P.Clone(), Dim3 = c.Dim3, Primary = primary, Secondary = secondary, Rotation = rotation, Orientation = orientation
      });
    }

    /// <summary>
    /// A copy of the arc swept all the way round, in its own direction.
    /// </summary>
    public IArc* closeArcAsEllipse(IArc* arc)
    {
      ArcState closed = Native.Copy(Native.State<ArcState>(arc));
      closed.SweepAngle = closed.SweepAngle < 0 ? -360 : 360;
      closed.Start = closed.End = null;
      return Native.Create<IArc>(closed);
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

    internal static EllipseState Of(ArcState arc)
    {
      EllipseState ellipse = new EllipseState { Dim3 = arc.Dim3 };
      ellipse.Take(arc);
      return ellipse;
    }

    /// <summary>
    /// Takes the centre, radii, rotation and direction of an arc.
    /// </summary>
    internal void Take(ArcState arc)
    {
      Center = (double[])arc.Center.Clone();
      Primary = arc.PrimaryRadius;
      Secondary = arc.SecondaryRadius;
      Rotation = arc.Rotation;
      Orientation = arc.SweepAngle < 0 ? 1 : 0;
    }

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
    /// The boundary arc stroked, closed on its first point.
    /// </summary>
    internal override List<double[]> Ring()
    {
      List<double[]> ring = BoundaryCurve().Stroke();
      ring[ring.Count - 1] = (double[])ring[0].Clone();
      return ring;
    }

    internal override void ReverseRing()
    {
      Orientation = 1 - Orientation;
    }

    internal override CurveState BoundaryCurve()
    {
      return new ArcState
      {
        Center = (double[])Center.Clone(), Rotation = Rotation, PrimaryRadius = Primary, SecondaryRadius = Secondary,
        SweepAngle = Orientation == 0 ? 360 : -360, Dim3 = Dim3
      };
    }

    /// <summary>
    /// The ellipse moves as its boundary arc does.
    /// </summary>
    internal override void Transform(double[] m)
    {
      ArcState arc = (ArcState)BoundaryCurve();
      arc.Transform(m);
      Take(arc);
    }
  }
}
