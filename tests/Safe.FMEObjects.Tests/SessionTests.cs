/*
 * Checks the object that FMEObjects.CreateSession hands out. The tests cover its start-up and
 * version details, and a settings store fed by UpdateSettings and Configure and read back through
 * GetSettings. They also show that holders share one session until the last of them disposes it,
 * and that the manager accessors return the same instance on every call. Because the session is
 * shared, later sessions see settings left by earlier ones until it is destroyed.
 */
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;
using Xunit;

// The session is one shared object, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Safe.FMEObjects.Tests
{
  public class SessionTests
  {
    [Fact]
    public void StartsAndReportsItsVersion()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // Init may be called more than once, with null or with a name/value pair, without
        // throwing.
        session.Init(null);
        session.Init(new StringCollection { "FME_DEBUG", "NO" });
        Assert.Contains("1.1", session.FmeVersion);
        Assert.Equal(1100, session.FmeBuildNumber);
        Assert.True(Directory.Exists(session.FmeHome));
      }
    }

    [Fact]
    public void SettingsAndConfigureRowsComeBack()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // UpdateSettings appends rather than replaces, so two calls on one key give two values in
        // call order.
        session.UpdateSettings("SETTINGS_TEST", "first");
        session.UpdateSettings("SETTINGS_TEST", "second");
        // The first element is the key, and the remaining elements become its values.
        session.Configure(new StringCollection { "CONFIGURE_TEST", "a", "b" });

        StringCollection values = new StringCollection();
        session.GetSettings("SETTINGS_TEST", values);
        Assert.Equal(new[] { "first", "second" }, Strings(values));

        values.Clear();
        session.GetSettings("CONFIGURE_TEST", values);
        Assert.Equal(new[] { "a", "b" }, Strings(values));

        values.Clear();
        // An unknown key leaves the collection empty instead of throwing.
        session.GetSettings("NEVER_SET", values);
        Assert.Empty(values);
      }
    }

    [Fact]
    public void SessionIsSharedUntilItsLastHolderDisposesIt()
    {
      IFMEOSession first = FMEObjects.CreateSession();
      IFMEOSession second = FMEObjects.CreateSession();
      // Creating a session while one is alive returns that same object.
      Assert.Same(first, second);

      first.Dispose();
      // The second holder still has a working session.
      second.UpdateSettings("SHARED_TEST", "kept");
      StringCollection values = new StringCollection();
      second.GetSettings("SHARED_TEST", values);
      Assert.Equal(new[] { "kept" }, Strings(values));
      second.Dispose();

      // The last dispose destroyed it: a new session starts without the setting.
      using (IFMEOSession third = FMEObjects.CreateSession())
      {
        // After the last dispose, CreateSession builds a new object.
        Assert.NotSame(first, third);
        values.Clear();
        third.GetSettings("SHARED_TEST", values);
        Assert.Empty(values);
      }
    }

    [Fact]
    public void ManagersAreMadeOncePerSession()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        Assert.Same(session.GeometryTools(), session.GeometryTools());
        Assert.Same(session.LogFile(), session.LogFile());
        Assert.Same(session.GetLibrary(), session.GetLibrary());
        // The argument does not pick a different cache: null and an empty collection give the same
        // object.
        Assert.Same(session.PersistentCache(null), session.PersistentCache(new StringCollection()));
      }
    }

    /// <summary>
    /// Copies into an array so that Assert.Equal compares contents in order. ReaderWriterTests uses
    /// it as well.
    /// </summary>
    internal static string[] Strings(StringCollection values)
    {
      string[] result = new string[values.Count];
      values.CopyTo(result, 0);
      return result;
    }
  }
}
