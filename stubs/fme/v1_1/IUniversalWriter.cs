// Stand-in for the native engine's writer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IUniversalWriter
  {
    private WriterState S { get { return (WriterState)Native.Target(data); } }

    public bool open(string dataset, StringCollection parameters) { return S.Open(dataset); }
    public void abort() { S.Abort(); }
    public void close() { S.Close(); }
    public bool write(IFeature* feature) { return S.Write(Native.State<FeatureState>(feature)); }
    public void addSchema(IFeature* feature) { S.Schemas.Add(Native.Copy(Native.State<FeatureState>(feature))); }
    public void startTransaction() { S.Pending = new List<string>(); }
    public void rollbackTransaction() { S.Pending = null; }

    public void commitTransaction() { S.Commit(); }

    /// <summary>
    /// A reader that gives back the schema features this writer was given.
    /// </summary>
    public IUniversalReader* schemaReader()
    {
      ReaderState reader = new ReaderState(S.Format, false, null);
      reader.Schemas.AddRange(S.Schemas.Select(Native.Copy));
      return Native.Create<IUniversalReader>(reader);
    }
  }

  /// <summary>
  /// A CSV writer. Its columns are those of the first schema it was given, else those of the first
  /// feature, with x and y added for a feature that has a point; rows of an open transaction wait
  /// in Pending.
  /// </summary>
  internal sealed class WriterState : NativeState
  {
    public string Format;
    public List<string> Directives;
    public List<FeatureState> Schemas = new List<FeatureState>();

    internal List<string> Pending;
    private string dataset_;
    private List<string> columns_;
    private StreamWriter file_;

    internal WriterState(string format, StringCollection directives)
    {
      Format = format;
      Directives = directives == null ? new List<string>() : directives.Cast<string>().ToList();
    }

    internal bool Open(string dataset)
    {
      Close();
      try
      {
        file_ = new StreamWriter(dataset);
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
      {
        return Native.Fail("Cannot write CSV dataset '" + dataset + "': " + e.Message);
      }
      dataset_ = dataset;
      return true;
    }

    internal bool Write(FeatureState feature)
    {
      if (file_ == null)
        return Native.Fail("The CSV writer is not open");
      if (columns_ == null)
        Header(feature);
      string row = CsvFormat.Join(columns_.Select(c => Field(feature, c)));
      if (Pending != null)
        Pending.Add(row);
      else
        file_.WriteLine(row);
      return true;
    }

    internal void Commit()
    {
      if (Pending != null && file_ != null)
        Pending.ForEach(file_.WriteLine);
      Pending = null;
    }

    internal void Close()
    {
      if (file_ != null && columns_ == null && Schemas.Count > 0)
        Header(null);
      if (file_ != null)
        file_.Dispose();
      file_ = null;
      columns_ = null;
      Pending = null;
    }

    internal void Abort()
    {
      Close();
      if (dataset_ != null)
        File.Delete(dataset_);
      dataset_ = null;
    }

    internal override void Release()
    {
      Close();
    }

    private void Header(FeatureState feature)
    {
      columns_ = (Schemas.Count > 0 ? Schemas[0] : feature).Attributes.Names();
      if (feature != null && feature.Geometry is PointState && !columns_.Any(CsvFormat.IsX) && !columns_.Any(CsvFormat.IsY))
        columns_.AddRange(new[] { "x", "y" });
      file_.WriteLine(CsvFormat.Join(columns_));
    }

    private static string Field(FeatureState feature, string column)
    {
      PointState point = feature.Geometry as PointState;
      if (point != null && (CsvFormat.IsX(column) || CsvFormat.IsY(column)))
        return CsvFormat.Number(point.P[CsvFormat.IsX(column) ? 0 : 1]);
      AttributeValue value = feature.Attributes.Find(column);
      return value == null || value.IsNull ? "" : value.Value;
    }
  }
}
