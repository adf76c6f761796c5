// Stand-in for the native engine's geometry tools: points, lines, arcs, clothoids, paths, copies and curve operations (each result a new geometry).
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IGeometryTools
  {
    public IPoint* createPoint(double x, double y, double z, bool dim3)
    {
      PointState p = new PointState();
      p.Set(new[] { x, y, z }, dim3);
      return Native.Create<IPoint>(p);
    }
    public ILine* createLine(bool dim3) { return Native.Create<ILine>(new LineState { Dim3 = dim3 }); }
    public ILine* createLineXYZ(uint count, double[] x, double[] y, double[] z)
    {
      LineState line = new LineState { Dim3 = z != null };
      return line.AddAll(count, x, y, z) ? Native.Create<ILine>(line) : null;
    }
    public IGeometry* createGeometryCopy(IGeometry* geometry) { return Native.Create<IGeometry>(Native.Copy(Native.State<GeometryState>(geometry))); }

    public IArc* createArcBy3Points(IPoint* start, IPoint* mid, IPoint* end)
    {
      ArcState arc = NewArc(start);
      return Made(arc, arc.Fit3(P(start), P(mid), P(end)));
    }
    public IArc* createArcByBulge(IPoint* start, IPoint* end, double bulge)
    {
      ArcState arc = NewArc(start);
      return Made(arc, arc.Chord(P(start), P(end), Math.Atan(bulge) * 720 / Math.PI, 2));
    }
    public IArc* createArcByRadius(IPoint* start, IPoint* end, double radius, bool counterClockwise)
    {
      double[] a = P(start), b = P(end);
      double half = Math.Sqrt(Math.Pow(b[0] - a[0], 2) + Math.Pow(b[1] - a[1], 2)) / 2;
      ArcState arc = NewArc(start);
      if (half > radius)
        return Made(arc, Native.Fail("A radius of " + radius + " does not reach between the two points"));
      return Made(arc, arc.Chord(a, b, Math.Asin(half / radius) * 360 / Math.PI * (counterClockwise ? 1 : -1), 2));
    }

    /// <summary>
    /// Explicit start and end points are optional (null).
    /// </summary>
    public IArc* createArcByCenterPoint(IPoint* center, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle, IPoint* start, IPoint* end)
    {
      ArcState arc = NewArc(center);
      arc.Center = P(center);
      arc.Rotation = rotation;
      arc.PrimaryRadius = primaryRadius;
      arc.SecondaryRadius = secondaryRadius;
      arc.StartAngle = startAngle;
      arc.SweepAngle = sweepAngle;
      arc.Start = start == null ? null : P(start);
      arc.End = end == null ? null : P(end);
      arc.Type = start == null ? 0 : 1;
      return Native.Create<IArc>(arc);
    }

    public IOrientedArc* createOrientedArcWithMatrix(IArc* arc, double[] start, double[] end, double[,] matrix, bool dim3)
    {
      OrientedArcState oriented = new OrientedArcState { Arc = Native.Copy(Native.State<ArcState>(arc)), Start = start, End = end, Dim3 = dim3 };
      return matrix == null || oriented.SetMatrix(matrix) ? Native.Create<IOrientedArc>(oriented) : null;
    }

    public IClothoid* createClothoid(IPoint* start, IPoint* end, double[,] matrix, double[] localStart, double localEndZ, double startDirection, double startCurvature, double endCurvature, double localLength)
    {
      ClothoidState clothoid = new ClothoidState
      {
        Start = P(start), End = P(end), Dim3 = Native.State<PointState>(start).Dim3, LocalStart = localStart, LocalEndZ = localEndZ,
        StartDirection = startDirection, StartCurvature = startCurvature, EndCurvature = endCurvature, LocalLength = localLength
      };
      return matrix == null || clothoid.SetMatrix(matrix) ? Native.Create<IClothoid>(clothoid) : null;
    }

    public IPath* createPath() { return Native.Create<IPath>(new PathState()); }
    public ICurve* appendCurve(ICurve* start, ICurve* end)
    {
      PathState path = AsPath(Copy(start));
      path.Append(Copy(end), false);
      return Native.Create<ICurve>(path);
    }
    public ILine* convertToLine(ICurve* curve) { return Native.Create<ILine>(Native.State<CurveState>(curve).ToLine()); }
    public ICurve* extendToPoint(ICurve* curve, double x, double y, double z, bool dim3) { return Extended(Copy(curve), new[] { new[] { x, y, z } }, dim3); }
    public ICurve* extendToCurve(ICurve* start, ICurve* end)
    {
      PathState path = AsPath(Copy(start));
      CurveState tail = Copy(end);
      List<double[]> a = path.Stroke(), b = tail.Stroke();
      if (a.Count > 0 && b.Count > 0 && !GeometryState.Same(a[a.Count - 1], b[0], true))
        path.Extend(new[] { (double[])b[0].Clone() }, tail.Is3D());
      path.Append(tail, false);
      return Native.Create<ICurve>(path);
    }

    public ICurve* closeCurve(ICurve* curve)
    {
      CurveState c = Copy(curve);
      List<double[]> p = c.Stroke();
      if (p.Count < 2 || GeometryState.Same(p[0], p[p.Count - 1], false))
        return Native.Create<ICurve>(c);
      return Extended(c, new[] { (double[])p[0].Clone() }, c.Is3D());
    }

    /// <summary>
    /// By FMEOCloseCurve3D: average gives both ends their mean z, extend adds the start point at
    /// the end, and extend-or-average averages when the ends meet in x and y, else extends. The
    /// result is a line.
    /// </summary>
    public ICurve* closeCurve3D(ICurve* curve, int mode)
    {
      LineState line = Native.State<CurveState>(curve).ToLine();
      List<double[]> p = line.Points;
      if (p.Count < 2)
        return Native.Create<ICurve>(line);
      double[] first = p[0], last = p[p.Count - 1];
      bool meet = GeometryState.Same(first, last, false);
      if (mode == 0 || (mode == 2 && meet))
        first[2] = last[2] = (first[2] + last[2]) / 2;
      if (!GeometryState.Same(first, last, true))
      {
        PointState v = line.Vertex(0);
        line.Add(v.P, line.Dim3, v.Measures);
      }
      return Native.Create<ICurve>(line);
    }

    /// <summary>
    /// By FMEORefineCurve: arcs stroked (16) or set to their centre form (8), a path's runs of lines
    /// joined (1), and a path of one line (2) or one arc (4) given as that part.
    /// </summary>
    public ICurve* refineCurve(ICurve* curve, uint options) { return Native.Create<ICurve>(Refine(Copy(curve), options)); }

    public IGeometry* offset(IGeometry* geometry, IPoint* by)
    {
      IGeometry* copy = createGeometryCopy(geometry);
      copy->offset(by);
      return copy;
    }
    public IGeometry* rotate2D(IGeometry* geometry, IPoint* center, double radians)
    {
      IGeometry* copy = createGeometryCopy(geometry);
      copy->rotate2D(center, radians);
      return copy;
    }
    public IGeometry* scale(IGeometry* geometry, double x, double y, double z)
    {
      IGeometry* copy = createGeometryCopy(geometry);
      copy->scale(x, y, z);
      return copy;
    }
    public IGeometry* force2D(IGeometry* geometry)
    {
      IGeometry* copy = createGeometryCopy(geometry);
      copy->force2D();
      return copy;
    }
    public IGeometry* matrixTransform(IGeometry* geometry, double[] m)
    {
      IGeometry* copy = createGeometryCopy(geometry);
      copy->matrixTransform(m);
      return copy;
    }

    private static CurveState Refine(CurveState curve, uint options)
    {
      ArcState arc = curve as ArcState;
      if (arc != null && (options & 8) != 0)
        arc.Convert(0);
      PathState path = curve as PathState;
      if (path == null)
        return (options & 16) != 0 && (arc != null || curve is OrientedArcState) ? curve.ToLine() : curve;
      List<SegmentState> parts = new List<SegmentState>();
      foreach (SegmentState part in path.Parts.Select(p => (SegmentState)Refine(p, options & 24)))
      {
        LineState last = parts.LastOrDefault() as LineState;
        if ((options & 1) != 0 && last != null && part is LineState)
          last.Append((LineState)part);
        else
          parts.Add(part);
      }
      path.Parts = parts;
      SegmentState single = parts.Count == 1 ? parts[0] : null;
      return (single is LineState && (options & 2) != 0) || (single is ArcState && (options & 4) != 0) ? single : path;
    }

    private static ICurve* Extended(CurveState curve, double[][] points, bool dim3)
    {
      LineState line = curve as LineState;
      if (line == null)
      {
        PathState path = AsPath(curve);
        return path.Extend(points, dim3) ? Native.Create<ICurve>(path) : null;
      }
      foreach (double[] p in points)
        line.Add(p, dim3);
      return Native.Create<ICurve>(line);
    }

    private static PathState AsPath(CurveState curve)
    {
      return curve as PathState ?? new PathState { Parts = { (SegmentState)curve } };
    }

    private static CurveState Copy(ICurve* curve) { return Native.Copy(Native.State<CurveState>(curve)); }
    private static double[] P(IPoint* point) { return (double[])Native.State<PointState>(point).P.Clone(); }
    private static ArcState NewArc(IPoint* point) { return new ArcState { Dim3 = Native.State<PointState>(point).Dim3 }; }
    private static IArc* Made(ArcState arc, bool made) { return made ? Native.Create<IArc>(arc) : null; }
  }

  internal sealed class GeometryToolsState : NativeState
  {
  }
}
