/*
 * Drives pipelines, spatial indexes, rectangles, rectangle vectors and the log file through a
 * session, checking the exact features, coordinates and log lines they produce. Feature builds
 * test features from a flat list of x,y pairs. FetchTypes drains the current index query into a
 * list of feature types. Tests that write a file delete it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class PipelineIndexLogTests
  {
    private static string TempFile(string extension)
    {
      return Path.Combine(Path.GetTempPath(), "pil_" + Guid.NewGuid().ToString("N") + extension);
    }

    /// <summary>
    /// xy holds x,y pairs in turn, so its length must be even; for example 0,0,4,4 gives a
    /// two-point line.
    /// </summary>
    private static IFMEOFeature Feature(IFMEOSession session, string type, FMEOGeometry kind, params double[] xy)
    {
      IFMEOFeature feature = session.CreateFeature();
      feature.FeatureType = type;
      feature.GeometryType = kind;
      for (int i = 0; i < xy.Length; i += 2)
        feature.Add2DCoordinate(xy[i], xy[i + 1]);
      return feature;
    }

    /// <summary>
    /// One feature is reused and overwritten by each fetch, and the loop ends when Fetch returns
    /// false at the end of the current query.
    /// </summary>
    private static List<string> FetchTypes(IFMEOSession session, IFMEOSpatialIndex index)
    {
      List<string> types = new List<string>();
      IFMEOFeature fetched = session.CreateFeature();
      while (index.Fetch(fetched))
        types.Add(fetched.FeatureType);
      return types;
    }

    [Fact]
    public void PipelineMapsFeatureTypesAndAttributes()
    {
      string file = TempFile(".fmi");
      try
      {
        using (IFMEOSession session = FMEObjects.CreateSession())
        {
          IFMEOPipeline pipeline = session.CreatePipeline("mapper", null);
          // The string form splits on the given separator; this factory renames road to street and
          // sets lanes to 2.
          pipeline.AddFactory("FACTORY_DEF;*;Roads;INPUT;FEATURE_TYPE;road;OUTPUT;FEATURE_TYPE;street;lanes;2", ";");
          // The list form takes tokens that are already split; with * on both sides it keeps each
          // feature type and sets seen to yes.
          pipeline.AddFactory(new StringCollection { "FACTORY_DEF", "*", "Tag", "INPUT", "FEATURE_TYPE", "*", "OUTPUT", "FEATURE_TYPE", "*", "seen", "yes" });
          // The trailing empty line shows that blank lines in a factory file are accepted.
          File.WriteAllLines(file, new[] { "FACTORY_DEF * Rivers INPUT FEATURE_TYPE river OUTPUT FEATURE_TYPE water", "" });
          pipeline.AddFactories(file);
          pipeline.ConfigureFunction(new StringCollection { "functionName: Area" });

          foreach (string type in new[] { "road", "river", "lake" })
            pipeline.ProcessFeature(Feature(session, type, FMEOGeometry.Point, 1, 2));
          // Outputs are read only after AllDone, and ProcessFeature throws once AllDone has run.
          pipeline.AllDone();

          IFMEOFeature output = session.CreateFeature();
          List<string> seen = new List<string>();
          while (pipeline.GetOutputFeature(output))
            seen.Add(output.FeatureType + " " + output.GetStringAttribute("seen") + " " + (output.AttributeExists("lanes") ? output.GetStringAttribute("lanes") : "-") + " " + output.GetXCoordinate(0));
          // Only road gets lanes, lake passes through with its type unchanged, and all three keep
          // x = 1.
          Assert.Equal(new[] { "street yes 2 1", "water yes - 1", "lake yes - 1" }, seen);
          Assert.Throws<FMEOException>(() => pipeline.ProcessFeature(output));

          // This definition is rejected with a message saying the factory definition cannot run.
          FMEOException e = Assert.Throws<FMEOException>(() => pipeline.AddFactory("Tester->CLONE->; Sample; warn", ";"));
          Assert.Contains("cannot run factory definition", e.FmeErrorMessage);
        }
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void SpatialIndexStoresReadsAndQueries()
    {
      string file = TempFile(".idx");
      try
      {
        using (IFMEOSession session = FMEObjects.CreateSession())
        {
          // Closing with false keeps the file for the READ pass, whereas Close(true) below removes
          // it.
          IFMEOSpatialIndex writer = session.CreateSpatialIndex(file, "WRITE", null);
          writer.Open();
          writer.Store(Feature(session, "near", FMEOGeometry.Point, 1, 1));
          writer.Store(Feature(session, "far", FMEOGeometry.Point, 8, 8));
          writer.Store(Feature(session, "diagonal", FMEOGeometry.Line, 0, 0, 4, 4));
          writer.Store(Feature(session, "square", FMEOGeometry.Polygon, 0, 0, 10, 0, 10, 10, 0, 10, 0, 0));
          writer.Close(false);

          IFMEOSpatialIndex index = session.CreateSpatialIndex(file, "READ", null);
          index.Open();
          Assert.Equal(4, index.Count);
          // Bounds come back as minX, maxX, minY, maxY; the square spans 0 to 10 on both axes and
          // covers every other feature.
          Assert.Equal(new[] { 0.0, 10, 0, 10 }, index.BoundingBox());
          // Fetch needs a query to have been run first.
          FMEOException e = Assert.Throws<FMEOException>(() => index.Fetch(session.CreateFeature()));
          Assert.Contains("before any query", e.FmeErrorMessage);

          // Each query replaces the previous result set, which FetchTypes then reads to the end.
          index.QueryClosest(5, 1, 5);
          Assert.Equal(new[] { "diagonal" }, FetchTypes(session, index));
          index.QueryFarthest(5, 1, 5);
          Assert.Equal(new[] { "near" }, FetchTypes(session, index));
          index.QueryTotal(5, 1, 5);
          Assert.Equal(new[] { "near", "diagonal" }, FetchTypes(session, index));

          // The point 8,8 lies inside the bounding boxes of far and square but outside diagonal's,
          // which ends at 4,4.
          index.QueryEnvelope(Feature(session, "q", FMEOGeometry.Point, 8, 8));
          Assert.Equal(new[] { "far", "square" }, FetchTypes(session, index));
          index.QueryAreaIntersect(Feature(session, "q", FMEOGeometry.Polygon, 3, 3, 5, 3, 5, 5, 3, 3));
          Assert.Equal(new[] { "diagonal", "square" }, FetchTypes(session, index));
          index.QueryContains(Feature(session, "q", FMEOGeometry.Line, 1, 1, 2, 2));
          Assert.Equal(new[] { "diagonal", "square" }, FetchTypes(session, index));
          index.QueryContainedBy(Feature(session, "q", FMEOGeometry.Line, 0, 0, 5, 5));
          Assert.Equal(new[] { "near", "diagonal" }, FetchTypes(session, index));

          // 4,4 is the diagonal's end vertex and 10,10 is a corner of the square.
          index.QueryCommonVertex(Feature(session, "q", FMEOGeometry.Line, 4, 4, 10, 10));
          Assert.Equal(new[] { "diagonal", "square" }, FetchTypes(session, index));
          index.QueryCommonVertexOrSegment(Feature(session, "q", FMEOGeometry.Point, 1, 1));
          Assert.Equal(new[] { "near" }, FetchTypes(session, index));
          // 10,0 to 0,0 is the square's first edge in reverse, so the edge is matched regardless
          // of direction.
          index.QueryCommonSegment(Feature(session, "q", FMEOGeometry.Line, 10, 0, 0, 0));
          Assert.Equal(new[] { "square" }, FetchTypes(session, index));
          // The query line crosses the diagonal at 2,2.
          index.QueryLinesCross(Feature(session, "q", FMEOGeometry.Line, 0, 4, 4, 0));
          Assert.Equal(new[] { "diagonal" }, FetchTypes(session, index));
          index.QueryIdentical(Feature(session, "q", FMEOGeometry.Line, 0, 0, 4, 4));
          Assert.Equal(new[] { "diagonal" }, FetchTypes(session, index));
          // QueryAll returns the features in the order they were stored.
          index.QueryAll();
          Assert.Equal(new[] { "near", "far", "diagonal", "square" }, FetchTypes(session, index));
          index.Close(true);
          Assert.False(File.Exists(file));

          IFMEOSpatialIndex small = session.CreateSpatialIndex(file, "WRITE", null);
          // With a 10-byte limit, the very first Store exceeds it.
          small.MaxFileSize = 10;
          small.Open();
          e = Assert.Throws<FMEOException>(() => small.Store(Feature(session, "big", FMEOGeometry.Point, 1, 1)));
          Assert.Contains("maximum file size", e.FmeErrorMessage);
          small.Close(true);
        }
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void RectanglesMeasureCombineAndGrow()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // Arguments are minX, maxX, minY, maxY, so the area is 10 × 4 = 40.
        IFMEORectangle r = session.CreateRectangle(0, 10, 0, 4);
        IFMEORectangle inner = session.CreateRectangle(2, 3, 1, 2);
        Assert.Equal(new[] { 0.0, 10, 0, 4 }, new[] { r.MinX, r.MaxX, r.MinY, r.MaxY });
        Assert.Equal(40, r.Area);
        Assert.True(r.Contains(inner) && r.ContainsStrictly(inner) && r.Intersects(inner));
        Assert.False(inner.Contains(r));

        IFMEORectangle copy = session.CreateRectangle(0, 0, 0, 0);
        // Clone copies into an existing rectangle rather than returning a new one.
        r.Clone(copy);
        Assert.True(copy.Equals(r));
        // Union widens copy to cover both rectangles, taking minX −5 and maxY 8 from the added
        // one.
        copy.Union(session.CreateRectangle(-5, 1, 3, 8));
        Assert.Equal(new[] { -5.0, 10, 0, 8 }, new[] { copy.MinX, copy.MaxX, copy.MinY, copy.MaxY });

        // Expand takes a percentage of width and height split over both sides: 50% of 10 is 5, so
        // x moves 2.5 each way; 50% of 4 is 2, so y moves 1 each way.
        r.Expand(50);
        Assert.Equal(new[] { -2.5, 12.5, -1, 5 }, new[] { r.MinX, r.MaxX, r.MinY, r.MaxY });
        // Buffer(0.5, 1) grows x by 0.5 and y by 1 on each side, giving −3, 13, −2, 6; Buffer(1)
        // then grows both by 1.
        r.Buffer(0.5, 1);
        r.Buffer(1);
        Assert.Equal(new[] { -4.0, 14, -3, 7 }, new[] { r.MinX, r.MaxX, r.MinY, r.MaxY });
        // A setter moves one edge only, so the area becomes width 14 × height 10 = 140.
        r.MinX = 0;
        Assert.Equal(140, r.Area);
      }
    }

    [Fact]
    public void RectangleVectorKeepsItsRectangles()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEORectangleVector v = session.CreateRectangleVector();
        IFMEORectangle a = session.CreateRectangle(0, 1, 0, 1), b = session.CreateRectangle(0, 2, 0, 2), c = session.CreateRectangle(0, 3, 0, 3);
        v.Append(a);
        v.Append(c);
        // Inserting at 1 places b between a and c.
        v.InsertAt(1, b);
        Assert.Equal(3, v.Count);
        Assert.Same(b, v.GetAt(1));
        // Contains matches by extent, since a fresh rectangle with c's bounds is found.
        Assert.True(v.Contains(session.CreateRectangle(0, 3, 0, 3)));
        // RemoveLast returns the same object that was appended.
        Assert.Same(c, v.RemoveLast());
        Assert.False(v.Contains(c));
        Assert.Equal(2, v.Count);

        // With two items left, index 2 is past the end.
        FMEOException e = Assert.Throws<FMEOException>(() => v.GetAt(2));
        Assert.Contains("out of range", e.FmeErrorMessage);
        Assert.Throws<FMEOException>(() => v.InsertAt(5, c));

        // Clear empties the vector without altering the rectangles, as a.MaxX still reads 1.
        v.Clear();
        Assert.Equal(0, v.Count);
        Assert.Equal(1, a.MaxX);
        v.Append(a);
        v.ClearAndDispose();
        Assert.Equal(0, v.Count);
      }
    }

    [Fact]
    public void LogFileWritesHoldsAndCallsBack()
    {
      string file = TempFile(".log");
      try
      {
        using (IFMEOSession session = FMEObjects.CreateSession())
        {
          IFMEOLogFile log = session.LogFile();
          Assert.Null(log.FileName);
          log.SetFileName(file, false);
          Assert.Equal(file, log.FileName);
          log.LogMessageString("plain words", FMEOMessageLevel.Warn);
          // Message 3 fills its template from the parameters, producing 12 features written to
          // `out.txt'.
          log.LogMessage(3, new StringCollection { "12", "out.txt" }, FMEOMessageLevel.Inform);
          // With duplicates disallowed the repeated warning is dropped, so the file holds it only
          // once.
          log.allowDuplicateMessages = false;
          log.LogMessageString("plain words", FMEOMessageLevel.Warn);
          log.allowDuplicateMessages = true;
          // Two updates to one setting accumulate, and LogSettings writes them as one, two.
          session.UpdateSettings("LOG_TEST", "one");
          session.UpdateSettings("LOG_TEST", "two");
          session.LogSettings("LOG_TEST");
#pragma warning disable 618
          // ActivityMessage is obsolete, so warning 618 is silenced; it logs at STATUSREPORT
          // level.
          log.ActivityMessage("busy");
#pragma warning restore 618
          // While silent, messages are not written to the file.
          log.Silent(true);
          log.LogMessageString("not logged", FMEOMessageLevel.Error);
          log.Silent(false);
          Assert.Equal(new[] { "WARN|plain words", "INFORM|12 features written to `out.txt'", "INFORM|LOG_TEST: one, two", "STATUSREPORT|busy" },
                       File.ReadAllLines(file));

          Assert.Equal("Translation FAILED: disk full", log.GetMessage(4, new StringCollection { "disk full" }));
          Assert.Equal("Message 999 is not in the message table; parameters: a, b", log.GetMessage(999, new StringCollection { "a", "b" }));

          // Held messages go to GetHeldMessages rather than to the file.
          log.HoldMessages(true);
          // An unknown number with no parameters still logs, with an empty parameter list.
          log.LogMessage(999, FMEOMessageLevel.Inform);
          IFMEOFeature road = Feature(session, "road", FMEOGeometry.Line, 0, 0, 1, 2.5, 3, 4);
          road.SetStringAttribute("name", "Main");
          // The last argument limits how many coordinates are listed: of three points only (0,0)
          // and (1,2.5) follow the line Coordinates: 3.
          log.LogFeature(road, FMEOMessageLevel.Inform, 2);
          StringCollection held = new StringCollection();
          log.GetHeldMessages(held);
          log.HoldMessages(false);
          List<string> lines = new List<string>(SessionTests.Strings(held));
          Assert.Equal(new[] { "Message 999 is not in the message table; parameters: ", "Feature Type: `road'" }, lines.GetRange(0, 2));
          Assert.Contains("Attribute: `name' has value `Main'", lines);
          Assert.Equal(new[] { "Coordinates: 3", "(0,0)", "(1,2.5)" }, lines.GetRange(lines.Count - 3, 3));

          List<string> called = new List<string>();
          // While a callback is set, messages go to it and not to the file, and the severity
          // prints as Error.
          log.SetCallBack((severity, message) => called.Add(severity + " " + message));
          log.LogMessageString("to the callback", FMEOMessageLevel.Error);
          log.SetCallBack(null);
          log.LogMessageString("to the file", FMEOMessageLevel.Inform);
          Assert.Equal(new[] { "Error to the callback" }, called);
          // Index 4 is the fifth file line, because the held, silenced and callback messages never
          // reached the file.
          Assert.Equal("INFORM|to the file", File.ReadAllLines(file)[4]);
        }
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void LogFileInMissingFolderFails()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // The GUID folder is never created, so the log file cannot be opened.
        string file = Path.Combine(Path.GetTempPath(), "pil_" + Guid.NewGuid().ToString("N"), "x.log");
        FMEOException e = Assert.Throws<FMEOException>(() => session.LogFile().SetFileName(file, true));
        Assert.Contains("Cannot open log file", e.FmeErrorMessage);
        // A failed SetFileName leaves FileName null.
        Assert.Null(session.LogFile().FileName);
      }
    }
  }
}
