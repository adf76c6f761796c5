// Stand-in for the native engine's reader.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IUniversalReader
  {
    private ReaderState S { get { return (ReaderState)Native.Target(data); } }

    /// <summary>
    /// This stub ignores the parameters and reads every dataset as CSV, unlike the FME engine's
    /// universal reader, which reads the format it was created for and takes its open parameters.
    /// </summary>
    public bool open(string dataset, StringCollection parameters) { return S.Open(dataset); }
    public void close() { S.Close(); }
    public void abort() { S.Close(); }
    public void flushCachedGeometries() { S.Cached.Clear(); }
    public void setCachingCallback(int frequency) { S.Frequency = frequency; }

    public bool read(IFeature* feature)
    {
      FeatureState next = S.Next();
      if (next != null)
        Native.State<FeatureState>(feature).CopyFrom(next);
      return next != null;
    }

    /// <summary>
    /// Each schema feature once, then false.
    /// </summary>
    public bool readSchema(IFeature* feature)
    {
      if (S.Schemas.Count == 0)
        return false;
      Native.State<FeatureState>(feature).CopyFrom(S.Schemas[0]);
      S.Schemas.RemoveAt(0);
      return true;
    }

    public bool setConstraints(IFeature* feature)
    {
      S.Constraint = Native.State<FeatureState>(feature).Geometry.Bounds();
      return S.Constraint != null || Native.Fail("The constraint feature has no coordinates");
    }

    /// <summary>
    /// The schema's attributes name the columns to read; their values name the types.
    /// </summary>
    public bool setSchema(IFeature* feature)
    {
      Dictionary<string, int> types = new Dictionary<string, int>();
      foreach (AttributeValue column in Native.State<FeatureState>(feature).Attributes.Values)
      {
        types[column.Name] = Array.IndexOf(CsvFormat.TypeNames, (column.Value ?? "").ToLowerInvariant());
        if (types[column.Name] < 0)
          return Native.Fail("Unknown attribute type '" + column.Value + "' for column '" + column.Name + "'");
      }
      S.Types = types;
      return true;
    }

    /// <summary>
    /// FEATURE_TYPES and ATTRIBUTE_NAMES of the open dataset; false for other properties.
    /// </summary>
    public bool getProperties(string property, StringCollection values)
    {
      if (property == "FEATURE_TYPES" && S.FeatureType != null)
        values.Add(S.FeatureType);
      else if (property == "ATTRIBUTE_NAMES" && S.Columns != null)
        values.AddRange(S.Columns.ToArray());
      return property == "FEATURE_TYPES" || property == "ATTRIBUTE_NAMES";
    }
  }

  /// <summary>
  /// A CSV reader: it streams the file's lines, or with Cache reads them all at Open.
  /// </summary>
  internal sealed class ReaderState : NativeState
  {
    public string Format;
    public bool Cache;
    public List<string> Directives;
    public int Frequency;
    public double[] Constraint;
    public Dictionary<string, int> Types;

    internal string FeatureType;
    internal List<string> Columns;
    internal List<FeatureState> Schemas = new List<FeatureState>();
    internal List<FeatureState> Cached = new List<FeatureState>();
    private int next_;
    private StreamReader file_;

    internal ReaderState(string format, bool cache, StringCollection directives)
    {
      Format = format;
      Cache = cache;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }

    /// <summary>
    /// Opens a dataset: reads its column line and makes its schema feature; a caching reader
    /// reads every feature now, reporting progress every Frequency features.
    /// </summary>
    internal bool Open(string dataset)
    {
      Close();
      if (!File.Exists(dataset))
        return Native.Fail("CSV dataset '" + dataset + "' does not exist");
      file_ = new StreamReader(dataset);
      FeatureType = Path.GetFileNameWithoutExtension(dataset);
      Columns = CsvFormat.Split(file_.ReadLine() ?? "");
      FeatureState schema = new FeatureState { FeatureType = FeatureType };
      foreach (string column in Columns.Where(c => Types == null || Types.ContainsKey(c)))
        schema.Attributes.Set(column, CsvFormat.StringType, CsvFormat.TypeNames[Types == null ? CsvFormat.StringType : Types[column]]);
      Schemas = new List<FeatureState> { schema };
      if (!Cache)
        return true;
      for (FeatureState feature; (feature = Line()) != null; )
      {
        Cached.Add(feature);
        if (Frequency > 0 && Cached.Count % Frequency == 0 && !Safe.FMEObjects.NativeCallbacks.ReaderProgress((ulong)Cached.Count))
        {
          Close();
          return Native.Fail("Caching of '" + dataset + "' was stopped by the caching callback");
        }
      }
      file_.Dispose();
      file_ = null;
      SessionState.Current.Manager<PersistentCacheState>().Entries.Add(new[] { Format, dataset });
      return true;
    }

    /// <summary>
    /// The next feature inside the constraints; null at the end.
    /// </summary>
    internal FeatureState Next()
    {
      FeatureState feature;
      do
        feature = !Cache ? Line() : next_ < Cached.Count ? Cached[next_++] : null;
      while (feature != null && Constraint != null && !Inside(feature.Geometry as PointState));
      return feature;
    }

    internal void Close()
    {
      if (file_ != null)
        file_.Dispose();
      file_ = null;
      Cached.Clear();
      next_ = 0;
    }

    internal override void Release()
    {
      Close();
    }

    private bool Inside(PointState point)
    {
      return point != null && point.P[0] >= Constraint[0] && point.P[0] <= Constraint[1] && point.P[1] >= Constraint[2] && point.P[1] <= Constraint[3];
    }

    /// <summary>
    /// The feature of the file's next non-empty line; null at its end.
    /// </summary>
    private FeatureState Line()
    {
      string line = file_ == null ? null : file_.ReadLine();
      while (line != null && line.Trim().Length == 0)
        line = file_.ReadLine();
      if (line == null)
        return null;
      List<string> fields = CsvFormat.Split(line);
      FeatureState feature = new FeatureState { FeatureType = FeatureType };
      double x = double.NaN, y = double.NaN;
      for (int i = 0; i < Columns.Count; i++)
      {
        string column = Columns[i], value = i < fields.Count ? fields[i] : "";
        if (CsvFormat.IsX(column))
          x = CsvFormat.Parse(value);
        else if (CsvFormat.IsY(column))
          y = CsvFormat.Parse(value);
        if (Types == null || Types.ContainsKey(column))
          feature.Attributes.Set(column, Types == null ? CsvFormat.StringType : Types[column], value);
      }
      if (!double.IsNaN(x) && !double.IsNaN(y))
        feature.Geometry = new PointState { P = new[] { x, y, 0 } };
      return feature;
    }
  }
}
