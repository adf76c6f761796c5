/*
 * Runs the CSV reader, writer, dialog and session format queries against a small roads.csv. Each
 * test instance writes that file into its own temporary directory and deletes the directory on
 * dispose. Reader tests open the file, take the schema feature first, and then pull data features
 * with Read until it returns false, reusing one feature object throughout. Writer tests build a
 * schema feature and data features, write them with and without transactions, and compare the
 * lines of the output file. Failure paths assert that an FMEOException carries a given text in
 * FmeErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class ReaderWriterTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets a fresh directory. The
    /// "N" GUID format has no hyphens.
    /// </summary>
    private readonly string dir_ = Path.Combine(Path.GetTempPath(), "rw_" + Guid.NewGuid().ToString("N"));

    public ReaderWriterTests()
    {
      Directory.CreateDirectory(dir_);
      // The data holds a blank line and a quoted field with an embedded comma and doubled quotes.
      // The tests expect three features (Main, Elm, Ring), with the quoted name unescaped to Elm,
      // "North".
      File.WriteAllText(Roads, "name,X,y\nMain,1,2\n\n\"Elm, \"\"North\"\"\",5,6\nRing,10,10\n");
    }

    public void Dispose()
    {
      // The delete is recursive, so it also removes the files that tests write here, such as
      // out.csv and rolled.csv.
      Directory.Delete(dir_, true);
    }

    private string Roads { get { return Path.Combine(dir_, "roads.csv"); } }

    /// <summary>
    /// Converts the names to an array so that Assert.Equal compares them element by element, in the
    /// order the feature reports them.
    /// </summary>
    private static string[] Names(IFMEOFeature feature)
    {
      StringCollection names = new StringCollection();
      feature.GetAllAttributeNames(names);
      return SessionTests.Strings(names);
    }

    /// <summary>
    /// Reads from the reader's current position to the end, so it collects only the features that
    /// the caller has not yet read. The same feature object is refilled on each call.
    /// </summary>
    private static List<string> ReadNames(IFMEOReader reader, IFMEOFeature feature)
    {
      List<string> names = new List<string>();
      while (reader.Read(feature))
        names.Add(feature.GetStringAttribute("name"));
      return names;
    }

    [Fact]
    public void ReadsFeaturesSchemaAndProperties()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOReader reader = session.CreateReader("CSV", false, null))
      {
        IFMEOFeature feature = session.CreateFeature();
        reader.Open(Roads, null);
        // The feature type comes out as "roads", from roads.csv. Each attribute value is a type
        // name, and with no schema set every column, X included, is "string".
        Assert.True(reader.ReadSchema(feature));
        Assert.Equal("roads", feature.FeatureType);
        Assert.Equal(new[] { "name", "X", "y" }, Names(feature));
        Assert.Equal("string", feature.GetStringAttribute("X"));
        // The file yields one feature type, so a second schema request returns false.
        Assert.False(reader.ReadSchema(feature));

        Assert.True(reader.Read(feature));
        Assert.Equal("roads", feature.FeatureType);
        Assert.Equal("Main", feature.GetStringAttribute("name"));
        // The header spells the columns X and y, and the test expects them to become the point's
        // coordinates (1, 2).
        Assert.Equal(1, feature.GetXCoordinate(0));
        Assert.Equal(2, feature.GetYCoordinate(0));
        // The blank line between Main and Elm yields no feature.
        Assert.Equal(new List<string> { "Elm, \"North\"", "Ring" }, ReadNames(reader, feature));

        StringCollection values = new StringCollection();
        Assert.True(reader.GetProperties("FEATURE_TYPES", values));
        // values is not cleared between the two calls, so the attribute names are appended after
        // the feature type.
        Assert.True(reader.GetProperties("ATTRIBUTE_NAMES", values));
        Assert.Equal(new[] { "roads", "name", "X", "y" }, SessionTests.Strings(values));
        // An unknown property returns false instead of throwing.
        Assert.False(reader.GetProperties("NO_SUCH_PROPERTY", values));
        reader.Close();
      }
    }

    [Fact]
    public void ConstraintsSchemaAndAbortLimitWhatIsRead()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOReader reader = session.CreateReader("CSV", false, null))
      {
        IFMEOFeature box = session.CreateFeature();
        // The box's two points act as corners (0,0) and (6,6). Main (1,2) and Elm (5,6) fall
        // inside and Ring (10,10) falls outside, so only Main and Elm are read.
        box.Add2DCoordinate(0, 0);
        box.Add2DCoordinate(6, 6);
        reader.SetConstraints(box);
        // The schema keeps only the name and X columns and types X as real64. This drops y from
        // the features and changes X's reported type.
        IFMEOFeature schema = session.CreateFeature();
        schema.SetStringAttribute("name", "string");
        schema.SetStringAttribute("X", "real64");
        reader.SetSchema(schema);

        IFMEOFeature feature = session.CreateFeature();
        reader.Open(Roads, null);
        Assert.True(reader.ReadSchema(feature));
        Assert.Equal("real64", feature.GetStringAttribute("X"));
        Assert.True(reader.Read(feature));
        Assert.Equal(new[] { "name", "X" }, Names(feature));
        Assert.Equal(FMEOAttributeType.Real64, feature.GetAttributeType("X"));
        Assert.Equal(new List<string> { "Elm, \"North\"" }, ReadNames(reader, feature));

        // Reopening starts again from the first feature. Abort then ends the read, so the next
        // Read returns false.
        reader.Open(Roads, null);
        Assert.True(reader.Read(feature));
        reader.Abort();
        Assert.False(reader.Read(feature));
      }
    }

    [Fact]
    public void CachingReaderReportsProgressAndFlushes()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOReader reader = session.CreateReader("CSV", true, null))
      {
        List<int> counts = new List<int>();
        // With an interval of 1, the callback receives the running count after each cached feature
        // during Open, giving 1, 2, 3 for three rows. Returning true lets caching go on.
        reader.SetCachingCallback(count => { counts.Add(count); return true; }, 1);
        reader.Open(Roads, null);
        Assert.Equal(new List<int> { 1, 2, 3 }, counts);
        Assert.Equal(1, session.PersistentCache(null).Entries(new StringCollection { "CSV" }));
        // The source is deleted, so the next Read must be served from the cache that Open filled.
        File.Delete(Roads);

        IFMEOFeature feature = session.CreateFeature();
        Assert.True(reader.Read(feature));
        Assert.Equal("Main", feature.GetStringAttribute("name"));
        // Flushing discards the cached features, so nothing is left to read.
        reader.FlushCachedGeometries();
        Assert.False(reader.Read(feature));
        reader.SetCachingCallback(null, 0);
      }
    }

    [Fact]
    public void WritesSchemaColumnsQuotedValuesAndCommittedRows()
    {
      string output = Path.Combine(dir_, "out.csv");
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOWriter writer = session.CreateWriter("CSV", null))
      {
        IFMEOFeature schema = session.CreateFeature();
        schema.FeatureType = "out";
        // The output columns come from this schema: "other" is not among them and is left out. The
        // point adds x and y columns after the schema's columns.
        schema.SetStringAttribute("name", "string");
        schema.SetStringAttribute("note", "string");
        IFMEOFeature feature = session.CreateFeature();
        feature.SetStringAttribute("name", "a");
        feature.SetStringAttribute("note", "x, \"q\"");
        feature.SetStringAttribute("other", "not written");
        feature.Add2DCoordinate(1.5, 2);

        writer.Open(output, null);
        writer.AddSchema(schema);
        writer.Write(feature);
        // The second row goes in inside a transaction, and the commit keeps it. Its removed note
        // leaves an empty field: b,,1.5,2.
        writer.StartTransaction();
        feature.SetStringAttribute("name", "b");
        feature.RemoveAttribute("note");
        writer.Write(feature);
        writer.CommitTransaction();
        writer.Close();
        // The note value contains a comma and quotes, so it is wrapped in quotes and each inner
        // quote is doubled.
        Assert.Equal(new[] { "name,note,x,y", "a,\"x, \"\"q\"\"\",1.5,2", "b,,1.5,2" }, File.ReadAllLines(output));

        IFMEOFeatureVector schemas = session.CreateFeatureVector();
        // After Close, the writer still reports the one schema that was added.
        writer.GetSchemaFeatures(schemas);
        Assert.Equal(1, schemas.Count);
        Assert.Equal("out", schemas.GetAt(0).FeatureType);

        // Reopening the same path and then aborting leaves no file there, not even the one written
        // before.
        writer.Open(output, null);
        writer.Write(feature);
        writer.Abort();
        Assert.False(File.Exists(output));
      }
    }

    [Fact]
    public void SessionGivesSchemaFeaturesGuessesFormatsAndProperties()
    {
      string schemaFile = Path.Combine(dir_, "schema.txt");
      // The line names a dataset through the NAME macro. The StringCollection passed below holds
      // name/value pairs, so NAME becomes roads and the line resolves to roads.csv.
      File.WriteAllText(schemaFile, "$(NAME).csv\n");
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOFeatureVector schemas = session.CreateFeatureVector();
        session.GetSchemaFeatures(new StringCollection { "NAME", "roads" }, "src_", schemaFile, schemas);
        Assert.Equal(1, schemas.Count);
        // The "src_" prefix is put in front of the feature type. The attribute names come from the
        // roads.csv header.
        Assert.Equal("src_roads", schemas.GetAt(0).FeatureType);
        Assert.Equal(new[] { "name", "X", "y" }, Names(schemas.GetAt(0)));

        // any.CSV does not exist, so the guess goes by extension alone, and the upper-case
        // extension still matches. The .txt schema file yields an empty string.
        Assert.Equal("CSV", session.GuessFormat(Path.Combine(dir_, "any.CSV")));
        Assert.Equal("", session.GuessFormat(schemaFile));
        StringCollection values = new StringCollection();
        session.GetProperties("FORMATS", values);
        Assert.Equal(new[] { "CSV" }, SessionTests.Strings(values));
        values.Clear();
        session.GetProperties("CSV", values);
        // Format properties come back as key/value pairs, so the long name is the entry right
        // after "LONG_NAME".
        Assert.Equal("Comma Separated Values", values[values.IndexOf("LONG_NAME") + 1]);
      }
    }

    [Fact]
    public void DialogsAnswerAsAUserWhoAcceptsTheDefaults()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEODialog dialog = session.CreateDialogBox())
      {
        FMEOFormatInfo source = new FMEOFormatInfo(), destination = new FMEOFormatInfo();
        // The source prompt accepts the given format and dataset and copies them into the
        // FMEOFormatInfo.
        Assert.True(dialog.SourcePrompt("CSV", Roads, source, new StringCollection()));
        Assert.Equal("CSV", source.Format);
        Assert.Equal(Roads, source.Dataset);
        // With an empty format, the destination prompt returns false.
        Assert.False(dialog.DestinationPrompt("", "out.csv", destination, new StringCollection()));
        Assert.True(dialog.XlatePrompt("CSV", Roads, "CSV", "out.csv", source, null, destination, null));
        Assert.Equal("out.csv", destination.Dataset);
        Assert.False(dialog.Generate(new FMEOGenerateInfo()));
        Assert.Equal("CSV", dialog.GuessFormat(Roads));
        Assert.Equal("LL84", dialog.CoordinateSystemPrompt("LL84"));
        Assert.True(dialog.SetParentWindow(new IntPtr(42)));
        dialog.About("tests");
#pragma warning disable CS0618
        Assert.True(dialog.ParameterPrompt(Roads));
        StringCollection values = new StringCollection();
        Assert.True(dialog.GetAvailableFormats(values));
        Assert.True(dialog.GetFormatInfo("CSV", values));
        // GetFormatInfo fills five entries for CSV. GetFormatInfoEx fills a list whose fifth entry
        // is FILE, where GetFormatInfo has BOTH.
        Assert.Equal(new[] { "CSV", "CSV", "Comma Separated Values", "*.csv", "BOTH" }, SessionTests.Strings(values));
        values.Clear();
        Assert.True(dialog.GetFormatInfoEx("CSV", values));
        Assert.Equal("FILE", values[4]);
        Assert.False(dialog.GetFormatInfo("NONE", values));
#pragma warning restore CS0618
        Assert.True(dialog.FeatTypeProperties("CSV", true, session.CreateFeature()));
      }
    }

    [Fact]
    public void FailuresComeBackAsExceptions()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // An unknown format fails when the reader or writer is created, not later.
        Assert.Contains("Unknown format 'NONE'", Assert.Throws<FMEOException>(() => session.CreateReader("NONE", false, null)).FmeErrorMessage);
        Assert.Contains("Unknown format 'NONE'", Assert.Throws<FMEOException>(() => session.CreateWriter("NONE", null)).FmeErrorMessage);
        using (IFMEOReader reader = session.CreateReader("CSV", true, null))
        {
          Assert.Contains("does not exist", Assert.Throws<FMEOException>(() => reader.Open(Path.Combine(dir_, "none.csv"), null)).FmeErrorMessage);
          // The callback returns false at the second feature, so Open throws. The reader is then
          // left with nothing to read.
          reader.SetCachingCallback(count => false, 2);
          Assert.Contains("stopped by the caching callback", Assert.Throws<FMEOException>(() => reader.Open(Roads, null)).FmeErrorMessage);
          Assert.False(reader.Read(session.CreateFeature()));
          reader.SetCachingCallback(null, 0);
        }

        string output = Path.Combine(dir_, "rolled.csv");
        using (IFMEOWriter writer = session.CreateWriter("CSV", null))
        {
          IFMEOFeature feature = session.CreateFeature();
          feature.SetStringAttribute("name", "kept");
          writer.Open(output, null);
          writer.Write(feature);
          writer.StartTransaction();
          feature.SetStringAttribute("name", "dropped");
          writer.Write(feature);
          // The rollback discards the row written inside the transaction. The file ends up holding
          // only the header and the row written before StartTransaction.
          writer.RollbackTransaction();
          writer.Close();
        }
        Assert.Equal(new[] { "name", "kept" }, File.ReadAllLines(output));
      }
    }
  }
}
