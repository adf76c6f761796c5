// Stand-in for the native engine's spatial index.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;

namespace fme.v1_1
{
  internal unsafe partial struct ISpatialIndex
  {
    private SpatialIndexState S { get { return (SpatialIndexState)Native.Target(data); } }

    public void setMaxFileSize(int bytes) { S.MaxFileSize = bytes; }
    public int count() { return S.Features.Count; }
    public bool open() { return S.Open(); }
    public bool store(IFeature* feature) { return S.Store(Native.State<FeatureState>(feature)); }
    public bool close(bool deleteFiles) { return S.Close(deleteFiles); }
    public bool fetch(IFeature* feature, out bool fetched) { return S.Fetch(Native.State<FeatureState>(feature), out fetched); }

    public void queryClosest(double x, double y, double maxDistance)
    {
      S.Results = S.Within(x, y, maxDistance).OrderBy(f => SpatialIndexState.Distance(f, x, y)).Take(1).ToList();
    }

    public void queryFarthest(double x, double y, double maxDistance)
    {
      S.Results = S.Within(x, y, maxDistance).OrderByDescending(f => SpatialIndexState.Distance(f, x, y)).Take(1).ToList();
    }

    public void queryTotal(double x, double y, double maxDistance) { S.Results = S.Within(x, y, maxDistance).ToList(); }
    public void queryEnvelope(IFeature* query) { S.Query(query, (f, q) => SpatialIndexState.Overlaps(f.Geometry.Bounds(), q.Geometry.Bounds(), false)); }
    public void queryAreaIntersect(IFeature* query) { S.Query(query, (f, q) => SpatialIndexState.Overlaps(f.Geometry.Bounds(), q.Geometry.Bounds(), true)); }
    public void queryContains(IFeature* query) { S.Query(query, (f, q) => SpatialIndexState.Inside(q.Geometry.Bounds(), f.Geometry.Bounds())); }
    public void queryContainedBy(IFeature* query) { S.Query(query, (f, q) => SpatialIndexState.Inside(f.Geometry.Bounds(), q.Geometry.Bounds())); }
    public void queryCommonVertex(IFeature* query) { S.Query(query, SpatialIndexState.CommonVertex); }
    public void queryCommonSegment(IFeature* query) { S.Query(query, SpatialIndexState.CommonSegment); }
    // A common segment has common vertices, so this is the common vertex query.
    public void queryCommonVertexOrSegment(IFeature* query) { S.Query(query, SpatialIndexState.CommonVertex); }
    public void queryLinesCross(IFeature* query) { S.Query(query, SpatialIndexState.LinesCross); }
    public void queryIdentical(IFeature* query) { S.Query(query, SpatialIndexState.Identical); }
    public void queryAll() { S.Results = S.Features.ToList(); }

    public double[] boundingBox()
    {
      double[][] boxes = S.Features.Select(f => f.Geometry.Bounds()).Where(b => b != null).ToArray();
      if (boxes.Length == 0)
      {
        Native.Fail("Spatial index '" + S.FileName + "' holds no coordinates");
        return null;
      }
      return new double[] { boxes.Min(b => b[0]), boxes.Max(b => b[1]), boxes.Min(b => b[2]), boxes.Max(b => b[3]) };
    }
  }

  /// <summary>
  /// Keeps the stored features, a serialized feature a line in its file, and answers queries from
  /// their coordinates: distances to the nearest vertex, boxes for the envelope queries, vertices
  /// and segments for the others. A query's results are fetched in turn.
  /// </summary>
  internal sealed unsafe class SpatialIndexState : NativeState
  {
    public string FileName;
    public string AccessMode;
    public List<string> Directives;
    public List<FeatureState> Features = new List<FeatureState>();
    public int MaxFileSize;
    internal bool Opened;
    internal long Size;
    internal List<FeatureState> Results;

    internal SpatialIndexState(string fileName, string accessMode, StringCollection directives)
    {
      FileName = fileName;
      AccessMode = accessMode;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }

    internal bool Open()
    {
      if (AccessMode != "READ" && AccessMode != "WRITE")
        return Native.Fail("Spatial index access mode must be READ or WRITE, not '" + AccessMode + "'");
      if (AccessMode == "READ" && !File.Exists(FileName))
        return Native.Fail("Spatial index file '" + FileName + "' does not exist");
      Features = AccessMode == "READ" ? File.ReadAllLines(FileName).Select(Native.FromJson<FeatureState>).ToList() : new List<FeatureState>();
      Size = 0;
      Opened = true;
      return true;
    }

    internal bool Store(FeatureState feature)
    {
      if (!Opened || AccessMode != "WRITE")
        return Native.Fail("Spatial index '" + FileName + "' is not open for writing");
      long bytes = Encoding.UTF8.GetByteCount(Native.ToJson(feature)) + 1;
      if (MaxFileSize > 0 && Size + bytes > MaxFileSize)
        return Native.Fail("Spatial index '" + FileName + "' would pass its maximum file size of " + MaxFileSize + " bytes");
      Size += bytes;
      Features.Add(Native.Copy(feature));
      return true;
    }

    internal bool Close(bool delete)
    {
      try
      {
        if (delete)
          File.Delete(FileName);
        else if (Opened && AccessMode == "WRITE")
          File.WriteAllLines(FileName, Features.Select(Native.ToJson));
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
      {
        return Native.Fail("Cannot write spatial index '" + FileName + "': " + e.Message);
      }
      Opened = false;
      return true;
    }

    internal bool Fetch(FeatureState feature, out bool fetched)
    {
      fetched = Results != null && Results.Count > 0;
      if (Results == null)
        return Native.Fail("Fetch on spatial index '" + FileName + "' before any query");
      if (fetched)
      {
        feature.CopyFrom(Native.Copy(Results[0]));
        Results.RemoveAt(0);
      }
      return true;
    }

    internal void Query(IFeature* query, Func<FeatureState, FeatureState, bool> match)
    {
      FeatureState q = Native.State<FeatureState>(query);
      Results = Features.Where(f => match(f, q)).ToList();
    }

    internal IEnumerable<FeatureState> Within(double x, double y, double maxDistance)
    {
      return Features.Where(f => Distance(f, x, y) <= maxDistance);
    }

    internal static double Distance(FeatureState f, double x, double y)
    {
      return Vertices(f).Select(c => Math.Sqrt((c[0] - x) * (c[0] - x) + (c[1] - y) * (c[1] - y))).DefaultIfEmpty(double.PositiveInfinity).Min();
    }

    internal static bool Overlaps(double[] a, double[] b, bool strict)
    {
      if (a == null || b == null)
        return false;
      return strict ? a[0] < b[1] && a[1] > b[0] && a[2] < b[3] && a[3] > b[2] : a[0] <= b[1] && a[1] >= b[0] && a[2] <= b[3] && a[3] >= b[2];
    }

    internal static bool Inside(double[] inner, double[] outer)
    {
      return inner != null && outer != null && inner[0] >= outer[0] && inner[1] <= outer[1] && inner[2] >= outer[2] && inner[3] <= outer[3];
    }

    internal static bool CommonVertex(FeatureState f, FeatureState q)
    {
      return Vertices(f).Any(a => Vertices(q).Any(b => GeometryState.Same(a, b, false)));
    }

    internal static bool CommonSegment(FeatureState f, FeatureState q)
    {
      return Segments(f).Any(s => Segments(q).Any(t => GeometryState.Same(s[0], t[0], false) && GeometryState.Same(s[1], t[1], false)
        || GeometryState.Same(s[0], t[1], false) && GeometryState.Same(s[1], t[0], false)));
    }

    internal static bool LinesCross(FeatureState f, FeatureState q)
    {
      return Segments(f).Any(s => Segments(q).Any(t => Classic.Cross(s[0], s[1], t[0]) * Classic.Cross(s[0], s[1], t[1]) < 0
        && Classic.Cross(t[0], t[1], s[0]) * Classic.Cross(t[0], t[1], s[1]) < 0));
    }

    internal static bool Identical(FeatureState f, FeatureState q)
    {
      List<double[]> a = Vertices(f).ToList(), b = Vertices(q).ToList();
      return a.Count > 0 && a.Count == b.Count && a.Zip(b, (c, d) => c.SequenceEqual(d)).All(same => same);
    }

    /// <summary>
    /// The geometry's runs of connected vertices: each curve stroked, each other part's own points.
    /// </summary>
    private static IEnumerable<List<double[]>> Runs(GeometryState g)
    {
      CurveState curve = g as CurveState;
      if (curve != null)
        return new[] { curve.Stroke() };
      List<double[]> own = g.OwnCoords().ToList();
      return own.Count > 0 ? new[] { own } : g.Children().SelectMany(Runs);
    }

    private static IEnumerable<double[]> Vertices(FeatureState f) { return Runs(f.Geometry).SelectMany(r => r); }

    private static IEnumerable<double[][]> Segments(FeatureState f)
    {
      return Runs(f.Geometry).SelectMany(r => r.Zip(r.Skip(1), (a, b) => new[] { a, b }));
    }
  }
}
