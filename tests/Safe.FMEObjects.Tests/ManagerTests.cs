using System;
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class ManagerTests
  {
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
        Assert.Equal("MERC_KM", manager.SetCoordinateSystem("MERC_KM", new StringCollection { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=KILOMETER" }));
        manager.SetUnit("CHAIN", new StringCollection { "FACTOR=20.1168" });
        manager.SetDatum("SPHERE_DATUM", new StringCollection { "ELLIPSOID=SPHERE" });
        manager.SetEllipsoid("SPHERE", new StringCollection { "SEMI_MAJOR=6371000", "INVERSE_FLATTENING=0" });

        StringCollection values = new StringCollection();
        manager.GetCoordinateSystem("MERC_KM", values);
        Assert.Equal(new[] { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=KILOMETER" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetUnit("CHAIN", values);
        Assert.Equal(new[] { "FACTOR=20.1168" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetDatum("SPHERE_DATUM", values);
        Assert.Equal(new[] { "ELLIPSOID=SPHERE" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetEllipsoid("SPHERE", values);
        Assert.Equal(new[] { "SEMI_MAJOR=6371000", "INVERSE_FLATTENING=0" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetCoordinateSystemList(values);
        Assert.Contains("LL84", SessionTests.Strings(values));
        Assert.Contains("MERC_KM", SessionTests.Strings(values));

        FMEOException error = Assert.Throws<FMEOException>(() => manager.GetCoordinateSystem("NO_SUCH_SYSTEM", new StringCollection()));
        Assert.Contains("NO_SUCH_SYSTEM", error.FmeErrorMessage);
        Assert.Throws<FMEOException>(() => manager.SetCoordinateSystem("BAD", new StringCollection { "NOT_A_PAIR" }));
      }
    }

    [Fact]
    public void DefinitionsAreReadFromFilesInTheStandInsOwnForm()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOCoordinateSystemManager manager = session.CoordinateSystemManager();
        string file = TempFile(".csd");
        File.WriteAllLines(file, new[] { "UNIT LEAGUE FACTOR=4828.032", "", "COORDSYS MERC_LEAGUE PROJ=SPHERICAL_MERCATOR DATUM=WGS84 UNIT=LEAGUE" });
        // A relative name is read from the reproject folder.
        Directory.CreateDirectory(manager.ReprojectDirectory);
        string relative = Path.Combine(manager.ReprojectDirectory, "managers_user.csd");
        File.WriteAllText(relative, "DATUM USER_DATUM ELLIPSOID=WGS84\n");
        try
        {
          manager.ReadDefinitionsFromFile(file);
          manager.ReadDefinitionsFromFile("managers_user.csd");
          StringCollection values = new StringCollection();
          manager.GetCoordinateSystem("MERC_LEAGUE", values);
          Assert.Equal(new[] { "PROJ=SPHERICAL_MERCATOR", "DATUM=WGS84", "UNIT=LEAGUE" }, SessionTests.Strings(values));
          values.Clear();
          manager.GetDatum("USER_DATUM", values);
          Assert.Equal(new[] { "ELLIPSOID=WGS84" }, SessionTests.Strings(values));
          values.Clear();
          manager.GetUserCoordinateSystemDefFiles(values);
          Assert.Equal(new[] { file, relative }, SessionTests.Strings(values));
          Assert.Throws<FMEOException>(() => manager.ReadDefinitionsFromFile(TempFile(".csd")));
        }
        finally
        {
          File.Delete(file);
          File.Delete(relative);
        }
      }
    }

    [Fact]
    public void OgcDefinitionsAndPrjFilesGoOutAndComeBack()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOCoordinateSystemManager manager = session.CoordinateSystemManager();
        string wkt = manager.GetCoordinateSystemAsOGCDefinition("SPHERICAL_MERCATOR", null);
        Assert.StartsWith("PROJCS[\"SPHERICAL_MERCATOR\",GEOGCS[\"WGS84\",DATUM[\"WGS84\",SPHEROID[\"WGS84\",6378137,298.257223563]]", wkt);
        Assert.StartsWith("GEOGCS[\"LL84\"", manager.GetCoordinateSystemAsOGCDefinition("LL84", null));

        string grads = "GEOGCS[\"Sphere\",DATUM[\"D_Sphere\",SPHEROID[\"Sphere\",6371000,0]],PRIMEM[\"Greenwich\",0],UNIT[\"Grad\",0.015707963267949]]";
        Assert.Equal("LL_SPHERE", manager.SetCoordinateSystemFromOGCDefinition("LL_SPHERE", grads));
        StringCollection values = new StringCollection();
        manager.GetCoordinateSystem("LL_SPHERE", values);
        Assert.Equal(new[] { "PROJ=LL", "DATUM=D_Sphere", "UNIT=Grad" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetUnit("Grad", values);
        Assert.StartsWith("FACTOR=0.9", values[0]);

        string prj = TempFile(".prj"), other = TempFile(".prj");
        try
        {
          manager.WritePrjFile(prj, "LL_SPHERE");
          Assert.Equal("LL_SPHERE", manager.GetCoordinateSystemNameFromPrjFile(prj));
          File.WriteAllText(other, "PROJCS[\"UTM\",GEOGCS[\"X\",DATUM[\"X\",SPHEROID[\"X\",6378137,298]],UNIT[\"Degree\",0.0174]],PROJECTION[\"Transverse_Mercator\"],UNIT[\"Meter\",1]]");
          Assert.Null(manager.GetCoordinateSystemNameFromPrjFile(other));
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
    public void LicenceServerRefusesEverything()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOLicenseManager licences = session.LicenseManager();
        Assert.False(licences.IsReaderLicensed("CSV"));
        Assert.False(licences.IsWriterLicensed("CSV"));
        Assert.False(licences.IsFunctionLicensed("@Area"));
        Assert.False(licences.IsFactoryLicensed("TeeFactory"));
        Assert.False(licences.IsAppLicensed("Viewer"));
        Assert.False(licences.HasBaseCapability("CSTATEMODEL"));
        Assert.Equal("", licences.GetReaderLicenseProperty("CSV", "EXPIRY"));
        Assert.Equal("", licences.GetLicenseProperty("SERIAL"));
        Assert.Equal("", licences.Get3rdLicenseProperty("x.lic", 1, 2, "KEY"));
        StringCollection formats = new StringCollection { "stale" };
        Assert.False(licences.GetAllFormats(formats));
        Assert.Empty(formats);
        Assert.Equal(0, licences.GetMaxFMEProcesses());
        Assert.Equal(0, licences.GetMaxFMEWorkerProcesses());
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
        manager.GetTransformerNames(values);
        Assert.Equal(new[] { "PassThrough" }, SessionTests.Strings(values));
        values.Clear();
        manager.GetTransformerVersions("PassThrough", values);
        Assert.Equal(new[] { "1" }, SessionTests.Strings(values));
        Assert.True(manager.IsTransformerAvailable("PassThrough"));
        Assert.True(manager.IsTransformerAvailable("PassThrough", 1));
        Assert.False(manager.IsTransformerAvailable("PassThrough", 2));
        values.Clear();
        Assert.True(manager.GetProperty("PassThrough", "INPUT_GROUP", values));
        Assert.Equal(new[] { "INPUT" }, SessionTests.Strings(values));
        values.Clear();
        Assert.True(manager.GetProperty("PassThrough", values));
        Assert.Equal("VERSION", values[0]);
#pragma warning disable CS0618
        manager.SearchTransformers("Pass", values);
#pragma warning restore CS0618
        Assert.Empty(values);

        using (IFMEOTransformer transformer = manager.CreateTransformer(new StringCollection { "NAME", "PassThrough", "VERSION", "1" }))
        {
          Assert.Equal("PassThrough", transformer.Name);
          Assert.Equal(1, transformer.Version);
          transformer.Identifier = "pass_1";
          Assert.Equal(new[] { "INPUT" }, SessionTests.Strings(transformer.InputGroups));
          Assert.Equal(new[] { "OUTPUT" }, SessionTests.Strings(transformer.OutputGroups));
          Assert.False(transformer.IsValid());
          Assert.True(transformer.SetInputFeatureTypeName("INPUT", "roads"));
          Assert.True(transformer.SetInputAttributeNames("INPUT", new StringCollection { "name", "lanes" }));
          Assert.True(transformer.SetOutputFeatureTypeName("OUTPUT", "streets"));
          Assert.True(transformer.IsValid());
          Assert.False(transformer.SetOutputFeatureTypeName("NOWHERE", "x"));
          Assert.Contains("NOWHERE", transformer.LastErrorMsg);

          using (IFMEOTransformer copy = manager.DeserializeTransformer(transformer.Serialize(null), null))
          {
            Assert.Equal("pass_1", copy.Identifier);
            values.Clear();
            Assert.True(copy.GetOutputAttributeNames("OUTPUT", values));
            Assert.Equal(new[] { "name", "lanes" }, SessionTests.Strings(values));
            Assert.True(copy.IsValid());
          }
        }
        Assert.Equal("PassThrough", manager.CreateTransformer("PassThrough").Name);
        Assert.Equal(1, manager.CreateTransformer("PassThrough", 1).Version);
        FMEOException error = Assert.Throws<FMEOException>(() => manager.CreateTransformer("NoSuchTransformer"));
        Assert.Contains("NoSuchTransformer", error.FmeErrorMessage);
        Assert.Throws<FMEOException>(() => manager.DeserializeTransformer("not serialized", null));
      }
    }

    [Fact]
    public void PersistentCacheKeepsProperties()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOPersistentCache cache = session.PersistentCache(null);
        cache.SetProperty("MAX_SIZE", "100");
        Assert.Equal("100", cache.GetProperty("MAX_SIZE"));
        Assert.Equal("", cache.GetProperty("NEVER_SET"));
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
        session.GetTempFileManager().RegisterTempFile(registered);
        session.GetTempFileManager().RegisterTempFile(deregistered);
        session.GetTempFileManager().DeregisterTempFile(deregistered);
        Assert.True(File.Exists(registered));
      }
      Assert.False(File.Exists(registered));
      Assert.True(File.Exists(deregistered));
      File.Delete(deregistered);
    }
  }
}
