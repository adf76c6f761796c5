/*
 * Exercises the session's managers end to end: each test opens a session with
 * FMEObjects.CreateSession, takes one manager from it and checks what that manager stores, reads
 * back and rejects. Coordinate systems are defined from key=value lists, features, definition
 * files and OGC text, and are then used to reproject a feature. The licence, transformer,
 * transporter, cache, workspace runner and temp-file managers are each driven through the call
 * order they need. Temporary files get unique names from TempFile and are mostly removed in
 * finally blocks. Collections are compared after passing through SessionTests.Strings.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class ManagerTests
  {
    /// <summary>
    /// Builds a path in the system temp folder without creating the file; the GUID in N format has
    /// no dashes, so repeated or parallel runs get distinct names.
    /// </summary>
    private static string TempFile(string extension)
    {
      return Path.Combine(Path.GetTempPath(), "managers_" + Guid.NewGuid().ToString("N") + extension);
    }

    [Fact]
    public void CoordinateSystemsUnitsDatumsAndEllipsoidsAreDefinedAndReadBack()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOCoordinateSystemManager manager = session.CoordinateSystemManager();
        // SetCoordinateSystem returns the name it registered, and the parameters are given as
        // key=value strings.
        Assert.Equal("MERC_KM", manager.SetCoordinateSystem("MERC_KM", new StringCollection { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=KILOMETER" }));
        // The ellipsoid stands alone and is not tied to MERC_KM; it is defined only to be read
        // back below.
        manager.SetEllipsoid("SPHERE", new StringCollection { "SEMI_MAJOR=6371000", "INVERSE_FLATTENING=0" });

        StringCollection values = new StringCollection();
        // GetCoordinateSystem fills the caller's collection with the parameters in the order they
        // were given, which is why each later read is preceded by Clear.
        manager.GetCoordinateSystem("MERC_KM", values);
        Assert.Equal(new[] { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=KILOMETER" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetEllipsoid("SPHERE", values);
        Assert.Equal(new[] { "SEMI_MAJOR=6371000", "INVERSE_FLATTENING=0" }, SessionTests.Strings(values));
        values.Clear();
        // The list holds built-in systems such as LL84 as well as the ones defined in this
        // session.
        manager.GetCoordinateSystemList(values);
        Assert.Contains("LL84", SessionTests.Strings(values));
        Assert.Contains("MERC_KM", SessionTests.Strings(values));

        IFMEOFeature feature = session.CreateFeature();
        // Parameters come out as CS_PARM_<key> attributes, so UNIT=KILOMETER becomes CS_PARM_UNIT
        // with the value KILOMETER.
        manager.GetCoordinateSystemParmsAsFeature("MERC_KM", feature);
        Assert.Equal("KILOMETER", feature.GetStringAttribute("CS_PARM_UNIT"));
        // CS_NAME sets the name the feature's system is stored under; PROJ and DATUM carry over
        // unchanged, so MERC_FOOT differs from MERC_KM only in its unit.
        feature.SetStringAttribute("CS_NAME", "MERC_FOOT");
        feature.SetStringAttribute("CS_PARM_UNIT", "FOOT");
        manager.SetCoordinateSystemFromFeature(feature);
        values.Clear();
        manager.GetCoordinateSystem("MERC_FOOT", values);
        Assert.Equal(new[] { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=FOOT" }, SessionTests.Strings(values));

        // An unknown name raises FMEOException, and its FmeErrorMessage quotes that name.
        FMEOException error = Assert.Throws<FMEOException>(() => manager.GetCoordinateSystem("NO_SUCH_SYSTEM", new StringCollection()));
        Assert.Contains("NO_SUCH_SYSTEM", error.FmeErrorMessage);
      }
    }

    [Fact]
    public void DefinitionsAreReadFromFilesInTheReprojectFolder()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOCoordinateSystemManager manager = session.CoordinateSystemManager();
        // The reproject folder may not exist yet, so it is created before the definition file is
        // written into it.
        Directory.CreateDirectory(manager.ReprojectDirectory);
        // The bare file name and its full path are kept apart because the two are used differently
        // below.
        string name = Path.GetFileName(TempFile(".csd")), file = Path.Combine(manager.ReprojectDirectory, name);
        // The UNIT line comes before the COORDSYS line that uses it, and the blank line shows that
        // empty lines are skipped.
        File.WriteAllLines(file, new[] { "UNIT LEAGUE FACTOR=4828.032", "", "COORDSYS MERC_LEAGUE PROJ=SPHERICAL_MERCATOR DATUM=WGS84 UNIT=LEAGUE" });
        try
        {
          // A bare name is resolved against ReprojectDirectory.
          manager.ReadDefinitionsFromFile(name);
          StringCollection values = new StringCollection();
          manager.GetCoordinateSystem("MERC_LEAGUE", values);
          Assert.Equal(new[] { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=LEAGUE" }, SessionTests.Strings(values));
          values.Clear();
          // User definition files are reported by full path, not by the bare name that was read.
          manager.GetUserCoordinateSystemDefFiles(values);
          Assert.Equal(new[] { file }, SessionTests.Strings(values));
          // A full path to a file that was never created fails to read.
          Assert.Throws<FMEOException>(() => manager.ReadDefinitionsFromFile(TempFile(".csd")));
        }
        finally
        {
          // Removing the file restores the shared reproject folder, since
          // GetUserCoordinateSystemDefFiles above expects exactly one user file.
          File.Delete(file);
        }
      }
    }

    [Fact]
    public void OgcDefinitionsAndPrjFilesGoOutAndComeBack()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOCoordinateSystemManager manager = session.CoordinateSystemManager();
        // The text for the built-in system names WGS84 with semi-major axis 6378137 and inverse
        // flattening 298.257223563.
        string wkt = manager.GetCoordinateSystemAsOGCDefinition("SPHERICAL_MERCATOR", null);
        Assert.StartsWith("PROJCS[\"SPHERICAL_MERCATOR\",GEOGCS[\"WGS84\",DATUM[\"WGS84\",SPHEROID[\"WGS84\",6378137,298.257223563]]", wkt);
        Assert.StartsWith("GEOGCS[\"LL84\"", manager.GetCoordinateSystemAsOGCDefinition("LL84", null));

        // A geographic system on a sphere whose angular unit, a grad, is given in radians per
        // unit.
        string grads = "GEOGCS[\"Sphere\",DATUM[\"D_Sphere\",SPHEROID[\"Sphere\",6371000,0]],PRIMEM[\"Greenwich\",0],UNIT[\"Grad\",0.015707963267949]]";
        // From a GEOGCS the manager builds a PROJ=LL system, takes the datum and unit names as
        // they appear in the text, and defines the Grad unit too.
        Assert.Equal("LL_SPHERE", manager.SetCoordinateSystemFromOGCDefinition("LL_SPHERE", grads));
        StringCollection values = new StringCollection();
        manager.GetCoordinateSystem("LL_SPHERE", values);
        Assert.Equal(new[] { "PROJ=LL", "DATUM=D_Sphere", "UNIT=Grad" }, SessionTests.Strings(values));
        values.Clear();
        // The factor is held in degrees: 0.015707963267949 radians divided by 0.0174532925 radians
        // per degree gives 0.9.
        manager.GetUnit("Grad", values);
        Assert.StartsWith("FACTOR=0.9", values[0]);

        string prj = TempFile(".prj"), other = TempFile(".prj");
        try
        {
          // The written file round-trips, so reading its name back yields LL_SPHERE.
          manager.WritePrjFile(prj, "LL_SPHERE");
          Assert.Equal("LL_SPHERE", manager.GetCoordinateSystemNameFromPrjFile(prj));
          // For this PROJCS text no name is found, and a missing file also gives null rather than
          // an exception.
          File.WriteAllText(other, "PROJCS[\"UTM\",GEOGCS[\"X\",DATUM[\"X\",SPHEROID[\"X\",6378137,298]],UNIT[\"Degree\",0.0174]],PROJECTION[\"Transverse_Mercator\"],UNIT[\"Meter\",1]]");
          Assert.Null(manager.GetCoordinateSystemNameFromPrjFile(other));
          Assert.Null(manager.GetCoordinateSystemNameFromPrjFile(TempFile(".prj")));
          // Defining a system from that same text fails.
          Assert.Throws<FMEOException>(() => manager.SetCoordinateSystemFromOGCDefinition("UTM", File.ReadAllText(other)));
        }
        finally
        {
          File.Delete(prj);
          File.Delete(other);
        }
      }
    }

    [Fact]
    public void ReprojectionMovesCoordinatesBetweenLatLongAndMercator()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOCoordinateSystemManager manager = session.CoordinateSystemManager();
        // TM_NORTH has only PROJ, DATUM and UNIT; below it serves as a target that reprojection
        // rejects.
        manager.SetCoordinateSystem("MERC_KM", new StringCollection { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=KILOMETER" });
        manager.SetCoordinateSystem("TM_NORTH", new StringCollection { "PROJ=TM", "DATUM=WGS84", "UNIT=METER" });
        IFMEOFeature feature = session.CreateFeature();
        // For LL84, x is longitude and y is latitude in degrees.
        feature.Add2DCoordinate(90, 45);
        feature.Add2DCoordinate(-180, 0);
        feature.CoordinateSystem = "LL84";

        // Spherical Mercator with R = 6378137: x = R·λ gives 6378137 × π/2 = 10018754.1714 for 90°
        // and −20037508.3428 for −180°, and y = R·ln(tan(π/4 + φ/2)) gives 5621521.4862 for 45°.
        feature.Reproject("SPHERICAL_MERCATOR");
        Assert.Equal("SPHERICAL_MERCATOR", feature.CoordinateSystem);
        Assert.Equal(10018754.1714, feature.GetXCoordinate(0), 3);
        Assert.Equal(5621521.4862, feature.GetYCoordinate(0), 3);
        Assert.Equal(-20037508.3428, feature.GetXCoordinate(1), 3);
        // The KILOMETER unit divides by 1000, so 5621521.4862 m becomes 5621.521486.
        feature.Reproject("MERC_KM");
        Assert.Equal(5621.521486, feature.GetYCoordinate(0), 5);
        // Going back to LL84 recovers 90 and 45 to nine decimal places.
        feature.Reproject("LL84");
        Assert.Equal(new[] { 90.0, 45.0 }, new[] { Math.Round(feature.GetXCoordinate(0), 9), Math.Round(feature.GetYCoordinate(0), 9) });

        // After these failed reprojections the feature's system is still LL84, as the last
        // assertion checks.
        FMEOException error = Assert.Throws<FMEOException>(() => feature.Reproject("TM_NORTH"));
        Assert.Contains("TM_NORTH", error.FmeErrorMessage);
        Assert.Throws<FMEOException>(() => feature.Reproject("NO_SUCH_SYSTEM"));
        Assert.Equal("LL84", feature.CoordinateSystem);
      }
    }

    [Fact]
    public void LicenceServerRefusesEverything()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // Every query here reports no licence: false flags, an empty or -1 property, limits of 0
        // and -1, a non-zero validation code and the type unknown.
        IFMEOLicenseManager licences = session.LicenseManager();
        Assert.False(licences.IsReaderLicensed("CSV"));
        Assert.False(licences.IsAppLicensed("Viewer"));
        Assert.False(licences.HasBaseCapability("CSTATEMODEL"));
        Assert.Equal("", licences.GetReaderLicenseProperty("CSV", "EXPIRY"));
        Assert.Equal("-1", licences.GetLicenseProperty("SERIAL"));
        // Seeding the collection with stale shows that GetAllFormats empties it even when it
        // returns false.
        StringCollection formats = new StringCollection { "stale" };
        Assert.False(licences.GetAllFormats(formats));
        Assert.Empty(formats);
        Assert.Equal(0, licences.GetMaxFMEProcesses());
        Assert.Equal(-1, licences.GetMaxFMEWorkerProcesses());
        // The .lic path was never created, and only a non-zero result is required.
        Assert.NotEqual(0, licences.ValidateLicenseFile(TempFile(".lic")));
        Assert.Equal("unknown", licences.GetLicenseType());
      }
    }

    [Fact]
    public void TransformerManagerListsCreatesAndDeserializes()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOTransformerManager manager = session.TransformerManager();
        StringCollection values = new StringCollection();
        // PassThrough is the only name returned, and its only version is 1.
        manager.GetTransformerNames(values);
        Assert.Equal(new[] { "PassThrough" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetTransformerVersions("PassThrough", values);
        Assert.Equal(new[] { "1" }, SessionTests.Strings(values));
        Assert.True(manager.IsTransformerAvailable("PassThrough", 1));
        Assert.False(manager.IsTransformerAvailable("PassThrough", 2));
        values.Clear();
        // The three-argument GetProperty fills in one property's values; the two-argument form
        // below lists properties, starting with VERSION.
        Assert.True(manager.GetProperty("PassThrough", "INPUT_GROUP", values));
        Assert.Equal(new[] { "INPUT" }, SessionTests.Strings(values));
        values.Clear();
        Assert.True(manager.GetProperty("PassThrough", values));
        Assert.Equal("VERSION", values[0]);
#pragma warning disable CS0618
        manager.SearchTransformers("Pass", values);
#pragma warning restore CS0618
        Assert.Empty(values);

        // The definition is a flat list of alternating keys and values.
        using (IFMEOTransformer transformer = manager.CreateTransformer(new StringCollection { "NAME", "PassThrough", "VERSION", "1" }))
        {
          Assert.Equal("PassThrough", transformer.Name);
          Assert.Equal(1, transformer.Version);
          transformer.Identifier = "pass_1";
          Assert.Equal(new[] { "INPUT" }, SessionTests.Strings(transformer.InputGroups));
          // A new transformer stays invalid until the input feature type, the input attributes and
          // the output feature type are all set.
          Assert.False(transformer.IsValid());
          Assert.True(transformer.SetInputFeatureTypeName("INPUT", "roads"));
          Assert.True(transformer.SetInputAttributeNames("INPUT", new StringCollection { "name", "lanes" }));
          Assert.True(transformer.SetOutputFeatureTypeName("OUTPUT", "streets"));
          Assert.True(transformer.IsValid());
          // An unknown group returns false instead of throwing and leaves the reason in
          // LastErrorMsg.
          Assert.False(transformer.SetOutputFeatureTypeName("NOWHERE", "x"));
          Assert.Contains("NOWHERE", transformer.LastErrorMsg);

          // Serialize and DeserializeTransformer carry over the identifier and the settings, so
          // the copy maps the input attributes name and lanes onto OUTPUT and is valid.
          using (IFMEOTransformer copy = manager.DeserializeTransformer(transformer.Serialize(null), null))
          {
            Assert.Equal("pass_1", copy.Identifier);
            values.Clear();
            Assert.True(copy.GetOutputAttributeNames("OUTPUT", values));
            Assert.Equal(new[] { "name", "lanes" }, SessionTests.Strings(values));
            Assert.True(copy.IsValid());
          }
          IFMEOFeature schema = session.CreateFeature();
          schema.FeatureType = "roads";
          schema.SetStringAttribute("width", "real64");
          // The output schema takes the output feature type and keeps the attributes of the input
          // schema, here width.
          Assert.True(transformer.SetInputSchema("INPUT", schema));
          IFMEOFeature output = session.CreateFeature();
          Assert.True(transformer.GetOutputSchema("OUTPUT", output));
          Assert.Equal("streets", output.FeatureType);
          Assert.True(output.AttributeExists("width"));

          // Only features of the input type roads are renamed to streets; rivers passes through
          // unchanged, and outputs come back in the order they went in.
          using (IFMEOPipeline pipeline = transformer.CreatePipeline(null))
          {
            IFMEOFeature road = session.CreateFeature(), river = session.CreateFeature();
            road.FeatureType = "roads";
            river.FeatureType = "rivers";
            pipeline.ProcessFeature(road);
            pipeline.ProcessFeature(river);
            Assert.True(pipeline.GetOutputFeature(output));
            Assert.Equal("streets", output.FeatureType);
            Assert.True(pipeline.GetOutputFeature(output));
            Assert.Equal("rivers", output.FeatureType);
          }
        }
        // The single-name overload also creates the transformer.
        Assert.Equal("PassThrough", manager.CreateTransformer("PassThrough").Name);
        FMEOException error = Assert.Throws<FMEOException>(() => manager.CreateTransformer("NoSuchTransformer"));
        Assert.Contains("NoSuchTransformer", error.FmeErrorMessage);
        Assert.Throws<FMEOException>(() => manager.DeserializeTransformer("not serialized", null));
      }
    }

    [Fact]
    public void TransportersCarryFeaturesOverLoopbackAndThroughFiles()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOTransporterManager manager = session.TransporterManager();
        // Each pass repeats the same exchange, first over TCP/IP and then through files.
        foreach (FMETransporterTransferMode mode in new[] { FMETransporterTransferMode.TCPIP, FMETransporterTransferMode.File })
        {
          // Port 0 leaves the choice of port to the server, and GetPortNumber returns the port in
          // use.
          using (IFMEOTransporter server = manager.CreateTransporterServerByPort(0, mode, null))
          {
            // Nothing has been sent yet, so More(false) reports no feature.
            Assert.False(server.More(false));
            // This setting maps the service name features to the server's port, which is how the
            // client below finds the server by name.
            session.UpdateSettings("TRANSPORTER_SERVICES", "features=" + server.GetPortNumber());
            using (IFMEOTransporter client = manager.CreateTransporterClientByServiceName("localhost", "features", mode, null))
            {
              // Two features carry a non-ASCII owner name and an x equal to the loop index, so
              // both text and order can be checked on arrival.
              for (int i = 0; i < 2; i++)
              {
                IFMEOFeature feature = session.CreateFeature();
                feature.FeatureType = "parcels";
                feature.SetStringAttribute("owner", "Zoë " + i);
                feature.Add2DCoordinate(i, 10);
                client.SendFeature(feature);
              }
              // The end signal is what makes More(true) return false after the last feature.
              client.SendEndDataSignal();
              Assert.True(client.Status());
            }
            // The client is already disposed at this point, so the features sent earlier must
            // still be waiting when the server starts receiving.
            server.StartReceivingFeatures();
            for (int i = 0; i < 2; i++)
            {
              Assert.True(server.More(true));
              IFMEOFeature received = server.GetFeature();
              Assert.Equal(new object[] { "parcels", "Zoë " + i, (double)i }, new object[] { received.FeatureType, received.GetStringAttribute("owner"), received.GetXCoordinate(0) });
            }
            // After the end signal More(true) is false, and GetFeature then throws.
            Assert.False(server.More(true));
            Assert.Throws<FMEOException>(() => server.GetFeature());
          }
        }

        // A closed server reports a false Status, and connecting to its old port then fails.
        IFMEOTransporter closed = manager.CreateTransporterServerByPort(0, FMETransporterTransferMode.TCPIP, null);
        int port = closed.GetPortNumber();
        closed.Close();
        Assert.False(closed.Status());
        Assert.Throws<FMEOException>(() => manager.CreateTransporterClientByPort("localhost", port, FMETransporterTransferMode.TCPIP, null));
        // An unregistered service name cannot be resolved to a port.
        Assert.Throws<FMEOException>(() => manager.CreateTransporterServerByServiceName("no_such_service", FMETransporterTransferMode.TCPIP, null));
      }
    }

    [Fact]
    public void PersistentCacheKeepsPropertiesAndCountsCachedDatasets()
    {
      string csv = TempFile(".csv");
      // A header row and one data row.
      File.WriteAllText(csv, "name,x,y\nMain,1,2\n");
      try
      {
        using (IFMEOSession session = FMEObjects.CreateSession())
        using (IFMEOReader reader = session.CreateReader("CSV", true, null))
        {
          IFMEOPersistentCache cache = session.PersistentCache(null);
          cache.SetProperty("MAX_SIZE", "100");
          Assert.Equal("100", cache.GetProperty("MAX_SIZE"));
          // An unset property reads as an empty string.
          Assert.Equal("", cache.GetProperty("NEVER_SET"));

          reader.Open(csv, null);
          // Opening the file adds one cache entry under CSV, and filtering by another format
          // counts none.
          Assert.Equal(1, cache.Entries(new StringCollection { "CSV" }));
          Assert.Equal(0, cache.Entries(new StringCollection { "OTHER" }));
          cache.Clear(new StringCollection { "CSV" });
          // A null filter counts every format, so 0 shows that clearing CSV left nothing.
          Assert.Equal(0, cache.Entries(null));
        }
      }
      finally
      {
        File.Delete(csv);
      }
    }

    [Fact]
    public void WorkspacesRunTheirReaderFactoriesAndWriter()
    {
      string input = TempFile(".csv"), output = TempFile(".csv"), workspace = TempFile(".wsp"), defaults = TempFile(".wsp");
      File.WriteAllText(input, "name,x,y\nMain,1,2\nElm,3,4\n");
      // {0} is the default value of SOURCE: the workspace file gets an empty default and the
      // defaults file gets the input path. KIND sets both the output feature type and a kind
      // attribute.
      string text = "PARAMETER SOURCE filename required \"Source file\" \"{0}\" \"\"\n"
        + "PARAMETER KIND string optional \"Output type\" \"streets\" \"streets,roads\"\n"
        + "READER CSV $(SOURCE)\nWRITER CSV " + output + "\n"
        + "FACTORY_DEF * Rename INPUT FEATURE_TYPE * OUTPUT FEATURE_TYPE $(KIND) kind $(KIND)\n";
      File.WriteAllText(workspace, string.Format(text, ""));
      File.WriteAllText(defaults, string.Format(text, input));
      try
      {
        using (IFMEOSession session = FMEObjects.CreateSession())
        using (IFMEOWorkspaceRunner runner = session.CreateWorkspaceRunner())
        {
          StringCollection names = new StringCollection();
          runner.GetPublishedParamNames(workspace, names);
          Assert.Equal(new[] { "SOURCE", "KIND" }, SessionTests.Strings(names));
          // SOURCE is required and KIND optional, as the PARAMETER lines state.
          Assert.False(runner.GetParamOptional(workspace, "SOURCE"));
          Assert.True(runner.GetParamOptional(workspace, "KIND"));
          // The allowed values come back as one comma-separated string.
          Assert.Equal(new[] { "filename", "Output type", "streets", "streets,roads" }, new[] { runner.GetParamType(workspace, "SOURCE"),
            runner.GetParamLabel(workspace, "KIND"), runner.GetParamDefaultValue(workspace, "KIND"), runner.GetParamValues(workspace, "KIND") });

          // Parameters are passed as alternating names and values; KIND=roads adds a kind column
          // holding roads to each output row.
          Assert.True(runner.RunWithParameters(workspace, new StringCollection { "SOURCE", input, "KIND", "roads" }));
          Assert.Equal(new[] { "name,x,y,kind", "Main,1,2,roads", "Elm,3,4,roads" }, File.ReadAllLines(output));
          // PromptRun on the defaults file returns false here, yet the output is rewritten with
          // the default KIND, so row 2 ends in streets.
          Assert.False(runner.PromptRun(defaults));
          Assert.Equal("Elm,3,4,streets", File.ReadAllLines(output)[2]);

          // Without parameters SOURCE keeps its empty default, and the error names it.
          FMEOException error = Assert.Throws<FMEOException>(() => runner.Run(workspace));
          Assert.Contains("SOURCE", error.FmeErrorMessage);
          Assert.Throws<FMEOException>(() => runner.GetParamType(TempFile(".wsp"), "SOURCE"));
        }
      }
      finally
      {
        foreach (string file in new[] { input, output, workspace, defaults })
          File.Delete(file);
      }
    }

    [Fact]
    public void RegisteredTemporaryFilesGoWithTheSession()
    {
      string registered = TempFile(".tmp"), deregistered = TempFile(".tmp");
      File.WriteAllText(registered, "x");
      File.WriteAllText(deregistered, "x");
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // Registering a path in a folder that does not exist does not throw.
        session.GetTempFileManager().RegisterTempFile(Path.Combine(TempFile(""), "missing.tmp"));
        session.GetTempFileManager().RegisterTempFile(registered);
        session.GetTempFileManager().RegisterTempFile(deregistered);
        // After deregistration, disposing the session deletes the registered file but leaves this
        // one.
        session.GetTempFileManager().DeregisterTempFile(deregistered);
        Assert.True(File.Exists(registered));
      }
      // Disposing the session deleted the registered file.
      Assert.False(File.Exists(registered));
      Assert.True(File.Exists(deregistered));
      File.Delete(deregistered);
    }
  }
}
