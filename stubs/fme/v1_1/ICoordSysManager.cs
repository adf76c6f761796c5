// Stand-in for the native engine's coordinate system manager: definitions, OGC WKT, .prj files, and reprojection between latitude/longitude and spherical Mercator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  internal unsafe partial struct ICoordSysManager
  {
    private CoordSysManagerState S { get { return (CoordSysManagerState)Native.Target(data); } }

    public string reprojectDirectory() { return CoordSysManagerState.ReprojectDirectory(); }
    public bool setCoordinateSystem(string name, StringCollection parameters) { return S.Set("COORDSYS", name, parameters); }
    public bool getCoordinateSystem(string name, StringCollection parameters) { return S.Get("COORDSYS", name, parameters); }
    public void getCoordinateSystemList(StringCollection list) { list.AddRange(S.Defs["COORDSYS"].Keys.ToArray()); }
    public void getUserCoordinateSystemDefFiles(StringCollection files) { files.AddRange(S.DefFiles.ToArray()); }
    public bool setUnit(string name, StringCollection parameters) { return S.Set("UNIT", name, parameters); }
    public bool getUnit(string name, StringCollection parameters) { return S.Get("UNIT", name, parameters); }
    public bool setDatum(string name, StringCollection parameters) { return S.Set("DATUM", name, parameters); }
    public bool getDatum(string name, StringCollection parameters) { return S.Get("DATUM", name, parameters); }
    public bool setEllipsoid(string name, StringCollection parameters) { return S.Set("ELLIPSOID", name, parameters); }
    public bool getEllipsoid(string name, StringCollection parameters) { return S.Get("ELLIPSOID", name, parameters); }
    public bool readDefinitionsFromFile(string fileName) { return S.Read(fileName); }
    public string setCoordinateSystemFromOGCDefinition(string name, string ogcDefinition) { return S.SetFromWkt(name, ogcDefinition); }
    public string getCoordinateSystemAsOGCDefinition(string name) { return S.Wkt(name); }
    public bool getCoordinateSystemNameFromPrjFile(string prjFile, out string name) { return S.NameFromPrj(prjFile, out name); }
    public bool setCoordinateSystemFromFeature(IFeature* feature) { return S.FromFeature(Native.State<FeatureState>(feature)); }
    public bool getCoordinateSystemParmsAsFeature(string name, IFeature* feature) { return S.ToFeature(name, Native.State<FeatureState>(feature)); }

    public bool writePrjFile(string prjFile, string name)
    {
      string wkt = S.Wkt(name);
      if (wkt != null)
        File.WriteAllText(prjFile, wkt);
      return wkt != null;
    }
  }

  internal unsafe partial struct IFeature
  {
    public bool reproject(string coordinateSystem)
    {
      if (string.IsNullOrEmpty(S.CoordinateSystem))
        return Native.Fail("The feature has no coordinate system to reproject from");
      if (!SessionState.Current.Manager<CoordSysManagerState>().Reproject(S.CoordinateSystem, coordinateSystem, S.Geometry))
        return false;
      S.CoordinateSystem = coordinateSystem;
      return true;
    }
  }

  /// <summary>
  /// Definitions by kind (COORDSYS, UNIT, DATUM, ELLIPSOID) and name, each a list of KEY=VALUE
  /// parameters. A coordinate system has PROJ (LL or SPHERICAL_MERCATOR are the ones it computes),
  /// DATUM and UNIT; a unit has FACTOR (degrees a unit for LL, metres a unit otherwise); a datum
  /// ELLIPSOID; an ellipsoid SEMI_MAJOR (the sphere's radius for Mercator) and INVERSE_FLATTENING.
  /// </summary>
  internal sealed class CoordSysManagerState : NativeState
  {
    private const string MercatorWkt = "Popular_Visualisation_Pseudo_Mercator";

    /// <summary>
    /// This stub starts with only these eight definitions, while the native engine's manager comes
    /// with a large library of coordinate systems, units, datums and ellipsoids.
    /// </summary>
    private static readonly string[] BuiltIn =
    {
      "ELLIPSOID WGS84 SEMI_MAJOR=6378137 INVERSE_FLATTENING=298.257223563", "DATUM WGS84 ELLIPSOID=WGS84",
      "UNIT METER FACTOR=1", "UNIT KILOMETER FACTOR=1000", "UNIT FOOT FACTOR=0.3048", "UNIT DEGREE FACTOR=1",
      "COORDSYS LL84 PROJ=LL DATUM=WGS84 UNIT=DEGREE", "COORDSYS SPHERICAL_MERCATOR PROJ=SPHERICAL_MERCATOR DATUM=WGS84 UNIT=METER"
    };

    public Dictionary<string, Dictionary<string, List<string>>> Defs = new Dictionary<string, Dictionary<string, List<string>>>
    {
      ["COORDSYS"] = new Dictionary<string, List<string>>(), ["UNIT"] = new Dictionary<string, List<string>>(),
      ["DATUM"] = new Dictionary<string, List<string>>(), ["ELLIPSOID"] = new Dictionary<string, List<string>>()
    };
    public List<string> DefFiles = new List<string>();

    public CoordSysManagerState()
    {
      foreach (string line in BuiltIn)
        Define(line);
    }

    /// <summary>
    /// The folder of user definitions: a relative definitions file name is read from it.
    /// </summary>
    internal static string ReprojectDirectory()
    {
      return Path.Combine(Path.GetDirectoryName(typeof(CoordSysManagerState).Assembly.Location), "reproject");
    }

    internal bool Set(string kind, string name, IEnumerable parameters)
    {
      Dictionary<string, List<string>> table;
      if (!Defs.TryGetValue(kind, out table))
        return Native.Fail("Unknown definition kind '" + kind + "'");
      List<string> list = parameters == null ? new List<string>() : parameters.Cast<string>().ToList();
      string bad = list.FirstOrDefault(p => p.IndexOf('=') < 1);
      if (string.IsNullOrEmpty(name) || bad != null)
        return Native.Fail(bad == null ? "A " + kind + " definition needs a name" : "Parameter '" + bad + "' is not KEY=VALUE");
      table[name] = list;
      return true;
    }

    internal List<string> Find(string kind, string name)
    {
      List<string> found = null;
      if (name == null || !Defs[kind].TryGetValue(name, out found))
        Native.Fail("Unknown " + kind + " '" + name + "'");
      return found;
    }

    internal bool Get(string kind, string name, StringCollection parameters)
    {
      List<string> found = Find(kind, name);
      if (found != null)
        parameters.AddRange(found.ToArray());
      return found != null;
    }

    internal static string Value(List<string> parameters, string key)
    {
      return parameters.Where(p => p.StartsWith(key + "=")).Select(p => p.Substring(key.Length + 1)).LastOrDefault();
    }

    /// <summary>
    /// One definition line: KIND NAME KEY=VALUE ...; a blank line defines nothing.
    /// </summary>
    private bool Define(string line)
    {
      string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
      return parts.Length == 0 || Set(parts[0], parts.Length > 1 ? parts[1] : null, parts.Skip(2));
    }

    internal bool Read(string fileName)
    {
      string path = Path.Combine(ReprojectDirectory(), fileName ?? "");
      if (!File.Exists(path))
        return Native.Fail("Cannot read definitions file '" + path + "'");
      if (!File.ReadAllLines(path).All(Define))
        return false;
      DefFiles.Remove(path);
      DefFiles.Add(path);
      return true;
    }

    /// <summary>
    /// A coordinate system the stand-in computes: its projection, datum, unit factor and sphere radius.
    /// </summary>
    private sealed class Frame
    {
      internal string Proj, Datum, Ellipsoid, Unit;
      internal double Factor, Radius;

      internal double[] ToDegrees(double[] c)
      {
        double x = c[0] * Factor, y = c[1] * Factor;
        return Proj == "LL" ? new[] { x, y } : new[] { x / Radius * 180 / Math.PI, (2 * Math.Atan(Math.Exp(y / Radius)) - Math.PI / 2) * 180 / Math.PI };
      }

      internal double[] FromDegrees(double[] d)
      {
        if (Proj != "LL" && Math.Abs(d[1]) >= 90)
          return new[] { double.NaN, double.NaN };
        double[] m = Proj == "LL" ? d : new[] { Radius * d[0] * Math.PI / 180, Radius * Math.Log(Math.Tan(Math.PI / 4 + d[1] * Math.PI / 360)) };
        return new[] { m[0] / Factor, m[1] / Factor };
      }
    }

    private Frame Resolve(string name)
    {
      List<string> cs = Find("COORDSYS", name);
      if (cs == null)
        return null;
      Frame f = new Frame { Proj = Value(cs, "PROJ"), Datum = Value(cs, "DATUM"), Unit = Value(cs, "UNIT") };
      List<string> unit = Find("UNIT", f.Unit), datum = unit == null ? null : Find("DATUM", f.Datum);
      List<string> ellipsoid = datum == null ? null : Find("ELLIPSOID", f.Ellipsoid = Value(datum, "ELLIPSOID"));
      if (ellipsoid == null)
        return null;
      f.Factor = CsvFormat.Parse(Value(unit, "FACTOR"));
      f.Radius = CsvFormat.Parse(Value(ellipsoid, "SEMI_MAJOR"));
      // Any projection other than LL and SPHERICAL_MERCATOR fails here, while the native engine
      // reprojects through many more projections.
      if ((f.Proj == "LL" || f.Proj == "SPHERICAL_MERCATOR") && f.Factor > 0 && f.Radius > 0)
        return f;
      Native.Fail("The stand-in cannot compute coordinate system '" + name + "': it knows projections LL and SPHERICAL_MERCATOR only");
      return null;
    }

    /// <summary>
    /// Moves a geometry's coordinates from one system to another on the same datum.
    /// </summary>
    internal bool Reproject(string from, string to, GeometryState geometry)
    {
      Frame a = Resolve(from), b = a == null ? null : Resolve(to);
      if (b == null)
        return false;
      // Systems on different datums fail here, whereas the native engine reprojects across datums
      // by applying a datum shift.
      if (a.Datum != b.Datum)
        return Native.Fail("The stand-in cannot shift between datums '" + a.Datum + "' and '" + b.Datum + "'");
      List<double[]> coords = geometry.Tree().SelectMany(g => g.OwnCoords()).ToList();
      List<double[]> moved = coords.Select(c => b.FromDegrees(a.ToDegrees(c))).ToList();
      if (moved.Any(c => !double.IsFinite(c[0]) || !double.IsFinite(c[1])))
        return Native.Fail("A coordinate lies outside coordinate system '" + to + "'");
      for (int i = 0; i < coords.Count; i++)
      {
        coords[i][0] = moved[i][0];
        coords[i][1] = moved[i][1];
      }
      return true;
    }

    internal string Wkt(string name)
    {
      Frame f = Resolve(name);
      if (f == null)
        return null;
      bool ll = f.Proj == "LL";
      string geographic = string.Format(CultureInfo.InvariantCulture, "GEOGCS[\"{0}\",DATUM[\"{1}\",SPHEROID[\"{2}\",{3},{4}]],PRIMEM[\"Greenwich\",0],UNIT[\"{5}\",{6}]]",
        ll ? name : f.Datum, f.Datum, f.Ellipsoid, f.Radius, Value(Defs["ELLIPSOID"][f.Ellipsoid], "INVERSE_FLATTENING") ?? "0",
        ll ? f.Unit : "DEGREE", (ll ? f.Factor : 1) * Math.PI / 180);
      return ll ? geographic : string.Format(CultureInfo.InvariantCulture, "PROJCS[\"{0}\",{1},PROJECTION[\"{2}\"],UNIT[\"{3}\",{4}]]",
        name, geographic, MercatorWkt, f.Unit, f.Factor);
    }

    /// <summary>
    /// The definition that OGC WKT gives, {name, PROJ=, DATUM=, UNIT=}; with define, its datum,
    /// ellipsoid and unit are defined where they are not yet.
    /// </summary>
    private List<string> FromWkt(string wkt, bool define)
    {
      const string number = @"\s*([-+\d.eE]+)";
      wkt = wkt ?? "";
      Match top = Regex.Match(wkt, @"^\s*(GEOGCS|PROJCS)\[""([^""]*)""");
      Match datum = Regex.Match(wkt, @"DATUM\[""([^""]*)"",\s*SPHEROID\[""([^""]*)""," + number + "," + number);
      Match unit = Regex.Match(wkt, @"UNIT\[""([^""]*)""," + number, RegexOptions.RightToLeft);
      string projection = Regex.Match(wkt, @"PROJECTION\[""([^""]*)""").Groups[1].Value;
      string proj = !top.Success ? null : top.Groups[1].Value == "GEOGCS" ? "LL" : projection == MercatorWkt ? "SPHERICAL_MERCATOR" : null;
      // This stub refuses WKT with any projection other than geographic or the pseudo-Mercator,
      // and refuses any PARAMETER other than a zero offset or a scale_factor of 1; the native
      // engine reads a far wider range of OGC WKT.
      bool plain = Regex.Matches(wkt, @"PARAMETER\[""([^""]*)""," + number).All(p => CsvFormat.Parse(p.Groups[2].Value) == (p.Groups[1].Value == "scale_factor" ? 1 : 0));
      if (proj == null || !datum.Success || !unit.Success || !plain)
      {
        Native.Fail("The stand-in reads OGC WKT of geographic and " + MercatorWkt + " systems only");
        return null;
      }
      if (define)
      {
        double factor = CsvFormat.Parse(unit.Groups[2].Value) * (proj == "LL" ? 180 / Math.PI : 1);
        Defs["ELLIPSOID"].TryAdd(datum.Groups[2].Value, new List<string> { "SEMI_MAJOR=" + datum.Groups[3].Value, "INVERSE_FLATTENING=" + datum.Groups[4].Value });
        Defs["DATUM"].TryAdd(datum.Groups[1].Value, new List<string> { "ELLIPSOID=" + datum.Groups[2].Value });
        Defs["UNIT"].TryAdd(unit.Groups[1].Value, new List<string> { "FACTOR=" + factor.ToString(CultureInfo.InvariantCulture) });
      }
      return new List<string> { top.Groups[2].Value, "PROJ=" + proj, "DATUM=" + datum.Groups[1].Value, "UNIT=" + unit.Groups[1].Value };
    }

    internal string SetFromWkt(string name, string wkt)
    {
      List<string> definition = FromWkt(wkt, true);
      if (definition == null)
        return null;
      name = string.IsNullOrEmpty(name) ? definition[0] : name;
      return Set("COORDSYS", name, definition.Skip(1)) ? name : null;
    }

    private static string Key(List<string> parameters)
    {
      return Value(parameters, "PROJ") + "|" + Value(parameters, "DATUM") + "|" + Value(parameters, "UNIT");
    }

    /// <summary>
    /// The system that a .prj file's WKT describes, the one of its own name first; null when none
    /// matches or the file cannot be read.
    /// </summary>
    internal bool NameFromPrj(string prjFile, out string name)
    {
      name = null;
      if (!File.Exists(prjFile))
        return true;
      List<string> definition = FromWkt(File.ReadAllText(prjFile), false);
      if (definition != null)
        name = Defs["COORDSYS"].Where(d => Key(d.Value) == Key(definition)).Select(d => d.Key).OrderBy(n => n != definition[0]).FirstOrDefault();
      return true;
    }

    /// <summary>
    /// A system as attributes: CS_NAME, and CS_PARM_KEY for each KEY=VALUE parameter.
    /// </summary>
    internal bool ToFeature(string name, FeatureState feature)
    {
      List<string> parameters = Find("COORDSYS", name);
      if (parameters == null)
        return false;
      feature.Attributes.Set("CS_NAME", CsvFormat.StringType, name);
      foreach (string p in parameters)
        feature.Attributes.Set("CS_PARM_" + p.Substring(0, p.IndexOf('=')), CsvFormat.StringType, p.Substring(p.IndexOf('=') + 1));
      return true;
    }

    internal bool FromFeature(FeatureState feature)
    {
      AttributeValue name = feature.Attributes.Find("CS_NAME");
      return name == null || Set("COORDSYS", name.Value,
        feature.Attributes.Values.Where(a => a.Name.StartsWith("CS_PARM_")).Select(a => a.Name.Substring(8) + "=" + a.Value));
    }
  }
}
