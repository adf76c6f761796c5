// Stand-in for the native engine's path: segments joined end to end.
using System;
using System.Collections.Generic;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IPath
  {
    private PathState S { get { return (PathState)Native.Target(data); } }

    public int noOfParts() { return S.Parts.Count; }
    public void appendPart(ICurve* curve) { S.Append(Native.State<CurveState>(curve), false); }
    public void appendPartWithSnapping(ICurve* curve) { S.Append(Native.State<CurveState>(curve), true); }
    public ISegment* getPartAt(uint index) { return (ISegment*)Parts.At(S.Parts, index); }
    public bool extendToPoints(double[][] points, bool dim3) { return S.Extend(points, dim3); }
    public ISegment* removeEndPart() { return (ISegment*)Parts.RemoveLast(S.Parts); }
    public ISegmentIterator* getIterator() { return Native.Create<ISegmentIterator>(new GeometryIteratorState(S.Parts)); }
  }

  internal sealed class PathState : CurveState
  {
    public List<SegmentState> Parts = new List<SegmentState>();

    internal override int GeometryClass { get { return 7; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }

    /// <summary>
    /// The parts' strokes, a part's first point dropped where it repeats the last one.
    /// </summary>
    internal override List<double[]> Stroke()
    {
      List<double[]> pts = new List<double[]>();
      foreach (SegmentState part in Parts)
      {
        List<double[]> s = part.Stroke();
        pts.AddRange(pts.Count > 0 && s.Count > 0 && Same(pts[pts.Count - 1], s[0], true) ? s.Skip(1) : s);
      }
      return pts;
    }

    internal override LineState ToLine()
    {
      LineState line = new LineState { Name = Name, NameEncoding = NameEncoding };
      Attributes.CopyTo(line.Attributes, true, null, null);
      Parts.ForEach(p => line.Append(p.ToLine()));
      return line;
    }

    internal override void Reverse()
    {
      Parts.Reverse();
      Parts.ForEach(p => p.Reverse());
      ReverseMeasures();
    }

    internal override void RemoveDuplicates(bool checkZ)
    {
      Parts.ForEach(p => p.RemoveDuplicates(checkZ));
    }

    internal override double Length(bool dim3)
    {
      return Parts.Sum(p => p.Length(dim3));
    }

    internal override bool Cut(double from, double to, bool dim3)
    {
      double at = 0;
      List<SegmentState> kept = new List<SegmentState>();
      foreach (SegmentState part in Parts)
      {
        double length = part.Length(dim3);
        if (at + length > from && at < to)
        {
          if ((from > at || to < at + length) && !part.Cut(Math.Max(0, from - at), Math.Min(length, to - at), dim3))
            return false;
          kept.Add(part);
        }
        at += length;
      }
      Parts = kept;
      return true;
    }

    /// <summary>
    /// Takes a segment, or every part of a path, as new parts; snapping moves the first new part's
    /// start onto this path's end.
    /// </summary>
    internal void Append(CurveState curve, bool snap)
    {
      PathState path = curve as PathState;
      List<SegmentState> parts = path != null ? path.Parts.ToList() : new List<SegmentState> { (SegmentState)curve };
      if (path != null)
        path.Parts.Clear();
      if (snap && Parts.Count > 0 && parts.Count > 0)
        parts[0].SnapStart(Stroke().Last());
      Parts.AddRange(parts);
    }

    /// <summary>
    /// Adds a line from the path's end through the points.
    /// </summary>
    internal bool Extend(IEnumerable<double[]> points, bool dim3)
    {
      List<double[]> pts = Stroke();
      if (pts.Count == 0)
        return Native.Fail("An empty path has no end to extend from");
      LineState line = new LineState { Dim3 = Is3D() };
      line.Add((double[])pts[pts.Count - 1].Clone(), false);
      foreach (double[] p in points)
        line.Add(p, dim3);
      Parts.Add(line);
      return true;
    }
  }
}
