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

    [Fact]
    public void RectanglesMeasureCombineAndGrow()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEORectangle r = session.CreateRectangle(0, 10, 0, 4);
        IFMEORectangle inner = session.CreateRectangle(2, 3, 1, 2);
        Assert.Equal(new[] { 0.0, 10, 0, 4 }, new[] { r.MinX, r.MaxX, r.MinY, r.MaxY });
        Assert.Equal(40, r.Area);
        Assert.True(r.Contains(inner) && r.ContainsStrictly(inner) && r.Intersects(inner));
        Assert.False(inner.Contains(r));

        IFMEORectangle copy = session.CreateRectangle(0, 0, 0, 0);
        r.Clone(copy);
        Assert.True(copy.Equals(r));
        copy.Union(session.CreateRectangle(-5, 1, 3, 8));
        Assert.Equal(new[] { -5.0, 10, 0, 8 }, new[] { copy.MinX, copy.MaxX, copy.MinY, copy.MaxY });

        r.Expand(50);
        Assert.Equal(new[] { -2.5, 12.5, -1, 5 }, new[] { r.MinX, r.MaxX, r.MinY, r.MaxY });
        r.Buffer(0.5, 1);
        r.Buffer(1);
        Assert.Equal(new[] { -4.0, 14, -3, 7 }, new[] { r.MinX, r.MaxX, r.MinY, r.MaxY });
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
        v.InsertAt(1, b);
        Assert.Equal(3, v.Count);
        Assert.Same(b, v.GetAt(1));
        Assert.True(v.Contains(session.CreateRectangle(0, 3, 0, 3)));
        Assert.Same(c, v.RemoveLast());
        Assert.False(v.Contains(c));
        Assert.Equal(2, v.Count);

        FMEOException e = Assert.Throws<FMEOException>(() => v.GetAt(2));
        Assert.Contains("out of range", e.FmeErrorMessage);
        Assert.Throws<FMEOException>(() => v.InsertAt(5, c));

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
          log.LogMessage(3, new StringCollection { "12", "out.txt" }, FMEOMessageLevel.Inform);
          log.allowDuplicateMessages = false;
          log.LogMessageString("plain words", FMEOMessageLevel.Warn);
          log.allowDuplicateMessages = true;
          session.UpdateSettings("LOG_TEST", "one");
          session.UpdateSettings("LOG_TEST", "two");
          session.LogSettings("LOG_TEST");
#pragma warning disable 618
          log.ActivityMessage("busy");
#pragma warning restore 618
          log.Silent(true);
          log.LogMessageString("not logged", FMEOMessageLevel.Error);
          log.Silent(false);
          Assert.Equal(new[] { "WARN|plain words", "INFORM|12 features written to `out.txt'", "INFORM|LOG_TEST: one, two", "STATUSREPORT|busy" },
                       File.ReadAllLines(file));

          Assert.Equal("Translation FAILED: disk full", log.GetMessage(4, new StringCollection { "disk full" }));
          Assert.Equal("Message 999 is not in the message table; parameters: a, b", log.GetMessage(999, new StringCollection { "a", "b" }));

          log.HoldMessages(true);
          log.LogMessage(999, FMEOMessageLevel.Inform);
          StringCollection held = new StringCollection();
          log.GetHeldMessages(held);
          log.HoldMessages(false);
          Assert.Equal(new[] { "Message 999 is not in the message table; parameters: " }, SessionTests.Strings(held));

          List<string> called = new List<string>();
          log.SetCallBack((severity, message) => called.Add(severity + " " + message));
          log.LogMessageString("to the callback", FMEOMessageLevel.Error);
          log.SetCallBack(null);
          log.LogMessageString("to the file", FMEOMessageLevel.Inform);
          Assert.Equal(new[] { "Error to the callback" }, called);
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
        string file = Path.Combine(Path.GetTempPath(), "pil_" + Guid.NewGuid().ToString("N"), "x.log");
        FMEOException e = Assert.Throws<FMEOException>(() => session.LogFile().SetFileName(file, true));
        Assert.Contains("Cannot open log file", e.FmeErrorMessage);
        Assert.Null(session.LogFile().FileName);
      }
    }
  }
}
