// Stand-in for the native engine's feature: its type, attributes, geometry and coordinate system.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  internal unsafe partial struct IFeature
  {
    private FeatureState S { get { return (FeatureState)Native.Target(data); } }

    public string getFeatureType() { return S.FeatureType; }
    public void setFeatureType(string featureType) { S.FeatureType = featureType ?? ""; }
    public string getCoordSys() { return S.CoordinateSystem; }
    public void setCoordSys(string coordSys) { S.CoordinateSystem = coordSys ?? ""; }

    public void setAttribute(string name, int type, object value, string encoding) { S.Attributes.Set(name, type, value, encoding); }
    public bool getAttribute(string name, int type, out object value) { return S.Attributes.Get(name, type, out value); }
    public bool attributeExists(string name) { return S.Attributes.Find(name) != null; }
    public void getAllAttributeNames(StringCollection names) { names.AddRange(S.Attributes.Names().ToArray()); }

    public void removeAttribute(string name)
    {
      S.Attributes.Remove(name);
      S.Sequence.Remove(name);
    }

    public int getAttributeType(string name)
    {
      AttributeValue attribute = S.Attributes.Find(name);
      return attribute == null ? 0 : attribute.Type;
    }

    public void getAttributeNullMissingAndType(string name, ref bool isNull, ref bool isMissing, ref int type)
    {
      AttributeValue attribute = S.Attributes.Find(name);
      isMissing = attribute == null;
      isNull = !isMissing && attribute.IsNull;
      type = isMissing ? 0 : attribute.Type;
    }

    public bool getAttributeEncoding(string name, out string encoding)
    {
      AttributeValue attribute = S.Attributes.Find(name);
      encoding = attribute == null ? null : attribute.Encoding ?? "";
      return attribute != null || Native.Fail("Attribute '" + name + "' is missing");
    }

    public void setSequencedAttribute(string name, string value)
    {
      S.Attributes.Set(name, CsvFormat.StringType, value);
      if (!S.Sequence.Contains(name))
        S.Sequence.Add(name);
    }

    public void getSequencedAttributeList(StringCollection names) { names.AddRange(S.Sequence.ToArray()); }

    /// <summary>
    /// A list attribute is kept as its elements name{0}, name{1}, ...; the name may end in "{}".
    /// </summary>
    public void setListAttribute(string name, StringCollection values)
    {
      removeListAttribute(name);
      for (int i = 0; i < values.Count; i++)
        S.Attributes.Set(ListName(name) + "{" + i + "}", CsvFormat.StringType, values[i]);
    }

    public bool getListAttribute(string name, StringCollection values)
    {
      object value;
      int i = 0;
      for (; S.Attributes.Find(ListName(name) + "{" + i + "}") != null; i++)
      {
        S.Attributes.Get(ListName(name) + "{" + i + "}", CsvFormat.StringType, out value);
        values.Add((string)value);
      }
      return i > 0;
    }

    public void removeListAttribute(string name)
    {
      Regex element = new Regex("^" + Regex.Escape(ListName(name)) + @"\{\d+\}");
      foreach (string found in S.Attributes.Names().Where(n => element.IsMatch(n)))
        removeAttribute(found);
    }

    private static string ListName(string name)
    {
      return name.EndsWith("{}") ? name.Substring(0, name.Length - 2) : name;
    }

    public void clone(IFeature* destination) { Native.State<FeatureState>(destination).CopyFrom(Native.Copy(S)); }

    /// <summary>
    /// Copies the attributes into another feature: all of them in place of its own (replace), or
    /// under prefix + name, keeping the ones it has.
    /// </summary>
    public void copyAttributes(IFeature* destination, bool replace, string prefix)
    {
      FeatureState other = Native.State<FeatureState>(destination);
      if (replace)
        other.Attributes = new AttributeStore();
      S.Attributes.CopyTo(other.Attributes, replace, null, prefix);
    }

    public void resetFeature() { S.CopyFrom(new FeatureState()); }

    public int getGeometryType() { return S.Geometry.ClassicType; }

    /// <summary>
    /// Makes the geometry the classic type, from its coordinates; an aggregate holds what was there.
    /// </summary>
    public bool setGeometryType(int type)
    {
      GeometryState g = S.Geometry;
      if (type == g.ClassicType)
        return true;
      if (type == 512 && !(g is NullState))
        g = Classic.Dim(new AggregateState { Parts = { g } }, g.Is3D());
      else if (type == 8 && g is PolygonState)
        g = new DonutState { Outer = (PolygonState)g, Dim3 = g.Dim3 };
      else
        g = Classic.Build(type, g.Outline().ToList(), g.Is3D());
      S.Geometry = g ?? S.Geometry;
      return g != null;
    }

    public bool is3D() { return S.Geometry.Is3D(); }
    public void setDimension(bool dim3) { S.Geometry.SetDimension(dim3, 0); }
    public int numCoords() { return S.Geometry.Outline().Count(); }
    public bool hasGeometry() { return !(S.Geometry is NullState); }
    public void resetCoordinates() { S.Geometry = Classic.Build(S.Geometry.ClassicType, new List<double[]>(), S.Geometry.Is3D()) ?? new NullState(); }

    public bool getCoordinate(int index, double[] xyz)
    {
      double[] c = S.Geometry.Outline().ElementAtOrDefault(index);
      if (c == null)
        return Native.Fail("Coordinate " + index + " is out of range: the feature has " + numCoords());
      Array.Copy(c, xyz, 3);
      return true;
    }

    public void getAllCoordinates(double[] x, double[] y, double[] z)
    {
      int i = 0;
      foreach (double[] c in S.Geometry.Outline())
      {
        x[i] = c[0];
        y[i] = c[1];
        if (z != null)
          z[i] = c[2];
        i++;
      }
    }

    /// <summary>
    /// Adds to the coordinate list of a point (which becomes a line), line or polygon; a 3D
    /// coordinate makes the feature 3D, a 2D one gets z 0.
    /// </summary>
    public bool addCoordinates(int count, double[] x, double[] y, double[] z)
    {
      GeometryState g = S.Geometry;
      bool single = g is NullState || g is PointState;
      if (single)
        g = Classic.Build(2, g.Outline().ToList(), g.Is3D());
      PolygonState polygon = g as PolygonState;
      LineState line = polygon != null ? polygon.Boundary as LineState : g as LineState;
      if (line == null)
        return Native.Fail("Coordinates can be added to a point, line or polygon only");
      if (z != null && !g.Is3D())
        g.SetDimension(true, 0);
      for (int i = 0; i < count; i++)
        line.Points.Add(new double[] { x[i], y[i], z == null ? 0 : z[i] });
      S.Geometry = single && line.Points.Count == 1 ? Classic.Build(1, line.Points, g.Is3D()) : g;
      return true;
    }

    public int getOrientation() { return Classic.Orientation(S.Geometry); }
    public void setOrientation(int rule) { Classic.Orient(S.Geometry, rule == 0); }

    public void rotate2D(double originX, double originY, double degrees) { transform(GeometryState.RotateMatrix(originX, originY, degrees)); }
    public void scale(double x, double y, double z) { transform(GeometryState.ScaleMatrix(x, y, z)); }
    public void offset(double x, double y, double z) { transform(GeometryState.OffsetMatrix(x, y, z)); }

    /// <summary>
    /// Applies a 3x4 matrix; a 2D feature stays 2D.
    /// </summary>
    public void transform(double[] matrix)
    {
      bool dim3 = S.Geometry.Is3D();
      S.Geometry.Transform(matrix);
      if (!dim3)
        S.Geometry.SetDimension(false, 0);
    }

    public double[] boundingCube()
    {
      double[] bounds = S.Geometry.Bounds();
      if (bounds == null)
        Native.Fail("The feature has no coordinates");
      return bounds;
    }

    public bool convertArcToPoints(double cx, double cy, double a, double b, int count, double start, double end, double rotation)
    {
      if (count < 2)
        return Native.Fail("An arc needs at least 2 points");
      S.Geometry = Classic.Build(2, Classic.Arc(cx, cy, a, b, count, start, end, rotation), false);
      return true;
    }

    /// <summary>
    /// The feature becomes the centre of the circle through its points; radius, start and sweep
    /// angle go into the named attributes.
    /// </summary>
    public bool convertPointsToArc(string radiusName, string startName, string sweepName)
    {
      List<double[]> coords = S.Geometry.Outline().ToList();
      double[] circle = coords.Count < 3 ? null : Classic.Circle(coords);
      if (circle == null)
        return Native.Fail("An arc needs 3 points that are not on one line");
      S.Geometry = Classic.Build(1, new List<double[]> { new double[] { circle[0], circle[1], 0 } }, false);
      S.Attributes.Set(radiusName, 9, circle[2]);
      S.Attributes.Set(startName, 9, circle[3]);
      S.Attributes.Set(sweepName, 9, circle[4]);
      return true;
    }

    public bool interpolateSpline(int pointsPerSegment, bool phantom)
    {
      List<double[]> coords = S.Geometry.Outline().ToList();
      if (pointsPerSegment < 1 || coords.Count < (phantom ? 2 : 4))
        return Native.Fail("A spline needs at least " + (phantom ? 2 : 4) + " points and 1 point a segment");
      S.Geometry = Classic.Build(2, Classic.Spline(coords, pointsPerSegment, phantom), S.Geometry.Is3D());
      return true;
    }

    public bool generatePointInPolygon(bool centralize, double[] xy)
    {
      double[] p = Classic.PointInArea(S.Geometry, centralize);
      if (p == null)
        return Native.Fail("The feature has no area to put a point in");
      Array.Copy(p, xy, 2);
      return true;
    }

    public bool chopUp(int threshold, out bool chopped)
    {
      List<double[]> coords = S.Geometry.Outline().ToList();
      chopped = threshold > 0 && coords.Count > threshold;
      if (chopped)
        S.Geometry = Classic.Chop(coords, threshold, S.Geometry.Is3D());
      return threshold > 0 || Native.Fail("The vertex threshold must be at least 1");
    }

    public bool buffer(double width, double sampleAngle)
    {
      List<double[]> coords = S.Geometry.Outline().ToList();
      if (coords.Count == 0 || width <= 0 || sampleAngle <= 0)
        return Native.Fail("Buffering needs coordinates, a width and a sample angle above 0");
      S.Geometry = Classic.Build(4, Classic.Buffer(coords, width, sampleAngle), false);
      return true;
    }

    public void outerShell()
    {
      if (S.Geometry is DonutState)
        S.Geometry = ((DonutState)S.Geometry).Outer;
    }

    public void buildAggregateFeature(IFeatureVector* parts)
    {
      S.Geometry = new AggregateState { Parts = Native.State<FeatureVectorState>(parts).Features.Select(f => Native.Copy(f.Geometry)).ToList() };
    }

    public void splitAggregate(IFeatureVector* parts, bool recurse)
    {
      Add(parts, S.Geometry.ClassicType == 512 ? Split(S.Geometry, recurse) : new[] { S.Geometry });
    }

    private static IEnumerable<GeometryState> Split(GeometryState g, bool recurse)
    {
      return g.Children().SelectMany(c => recurse && c.ClassicType == 512 ? Split(c, true) : new[] { c });
    }

    public bool getDonutParts(IFeatureVector* parts)
    {
      if (!(S.Geometry is DonutState))
        return Native.Fail("The feature is not a donut");
      Add(parts, S.Geometry.Children());
      return true;
    }

    /// <summary>
    /// Nests the feature's polygons into donuts, each a feature in parts; with keepHoles the
    /// polygons that became holes are features there too.
    /// </summary>
    public bool makeDonuts(IFeatureVector* parts, bool keepHoles)
    {
      List<PolygonState> polygons = Native.Copy(S.Geometry).Tree().OfType<PolygonState>().ToList();
      if (polygons.Count == 0)
        return Native.Fail("The feature has no polygons to make donuts of");
      List<PolygonState> holes = new List<PolygonState>();
      Add(parts, Classic.Donuts(polygons, holes));
      if (keepHoles)
        Add(parts, holes);
      return true;
    }

    public bool exportGeometryToOGCWKT(out string text)
    {
      Ogc ogc = Ogc.From(S.Geometry);
      StringBuilder wkt = new StringBuilder();
      if (ogc != null)
        ogc.Wkt(wkt, S.Geometry.Is3D(), true);
      text = ogc == null ? null : wkt.ToString();
      return ogc != null;
    }

    public bool exportGeometryToOGCWKB(out string hex)
    {
      Ogc ogc = Ogc.From(S.Geometry);
      MemoryStream bytes = new MemoryStream();
      if (ogc != null)
        ogc.Wkb(new BinaryWriter(bytes), S.Geometry.Is3D());
      hex = ogc == null ? null : Convert.ToHexString(bytes.ToArray());
      return ogc != null;
    }

    public bool importGeometryFromOGCWKT(string text)
    {
      return Import(() => Ogc.ParseWkt(text), "WKT");
    }

    public bool importGeometryFromOGCWKB(string hex)
    {
      return Import(() =>
      {
        byte[] bytes = Convert.FromHexString(hex ?? "");
        int[] at = { 0 };
        Ogc ogc = Ogc.ParseWkb(bytes, at);
        if (at[0] != bytes.Length)
          throw new FormatException("bytes left after the geometry");
        return ogc;
      }, "WKB");
    }

    private bool Import(Func<Ogc> parse, string form)
    {
      try
      {
        Ogc ogc = parse();
        S.Geometry = Classic.Dim(ogc.ToGeometry(), ogc.Is3D());
        return true;
      }
      catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException || e is IndexOutOfRangeException)
      {
        return Native.Fail("Could not read the OGC " + form + ": " + (e is FormatException ? e.Message : "it ends early"));
      }
    }

    public int serializeSize() { return Encoding.UTF8.GetByteCount(Native.ToJson(S)); }

    /// <summary>
    /// The serialized form is the UTF-8 of the feature's JSON; a buffer too small gives false.
    /// </summary>
    public bool serialize(byte[] buffer, int size)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(Native.ToJson(S));
      if (bytes.Length > Math.Min(size, buffer.Length))
        return false;
      bytes.CopyTo(buffer, 0);
      return true;
    }

    public bool deserialize(byte[] buffer, int size)
    {
      try
      {
        S.CopyFrom(Native.FromJson<FeatureState>(Encoding.UTF8.GetString(buffer, 0, size).TrimEnd('\0')));
        return true;
      }
      catch (Exception e) when (e is JsonException || e is InvalidCastException || e is ArgumentException)
      {
        return Native.Fail("The buffer holds no serialized feature: " + e.Message);
      }
    }

    public bool performFunction(string function, out string result) { return S.Function(function, out result); }

    public bool processFeatures(IFeatureVector* features, StringCollection parameters)
    {
      return Process(Native.State<FeatureVectorState>(features).Features, parameters);
    }

    public bool processFeaturesOnDisk(IFeatureVectorOnDisk* features, StringCollection parameters)
    {
      FeatureVectorOnDiskState disk = Native.State<FeatureVectorOnDiskState>(features);
      List<FeatureState> read = Enumerable.Range(0, disk.Offsets.Count).Select(disk.Read).ToList();
      if (!Process(read, parameters))
        return false;
      for (int i = 0; i < read.Count; i++)
        disk.Offsets[i] = disk.Write(read[i]);
      return true;
    }

    /// <summary>
    /// Runs the function (first parameter) on each feature, its result going into the attribute
    /// the second parameter names.
    /// </summary>
    private static bool Process(List<FeatureState> features, StringCollection parameters)
    {
      string result;
      if (parameters == null || parameters.Count < 2)
        return Native.Fail("Processing features needs a function and an attribute name");
      foreach (FeatureState feature in features)
      {
        if (!feature.Function(parameters[0], out result))
          return false;
        feature.Attributes.Set(parameters[1], CsvFormat.StringType, result);
      }
      return true;
    }

    public IPartIterator* getPartIterator(bool flatten, bool splitDonuts)
    {
      return Native.Create<IPartIterator>(new PartIteratorState(Classic.Parts(S.Geometry, flatten, splitDonuts, true)));
    }

    /// <summary>
    /// Appends to a vector one copy of this feature for each geometry.
    /// </summary>
    private void Add(IFeatureVector* parts, IEnumerable<GeometryState> geometries)
    {
      GeometryState own = S.Geometry;
      S.Geometry = new NullState();
      foreach (GeometryState g in geometries.ToList())
        Native.State<FeatureVectorState>(parts).Features.Add(Native.Copy(S).WithGeometry(Native.Copy(g)));
      S.Geometry = own;
    }
  }

  internal sealed class FeatureState : NativeState
  {
    public string FeatureType = "";
    public AttributeStore Attributes = new AttributeStore();
    public GeometryState Geometry = new NullState();
    public string CoordinateSystem = "";
    public List<string> Sequence = new List<string>();

    internal FeatureState CopyFrom(FeatureState other)
    {
      FeatureType = other.FeatureType;
      Attributes = other.Attributes;
      Geometry = other.Geometry;
      CoordinateSystem = other.CoordinateSystem;
      Sequence = other.Sequence;
      return this;
    }

    /// <summary>
    /// Evaluates @Area(), @Length() or @NumCoords() on the feature.
    /// </summary>
    internal bool Function(string function, out string result)
    {
      double value;
      result = null;
      // Only @Area(), @Length() and @NumCoords() are evaluated here, and any other function fails.
      // The engine evaluates its whole set of feature functions.
      switch ((function ?? "").Replace(" ", ""))
      {
        case "@Area()":
          value = Geometry.Area();
          break;
        case "@Length()":
          value = Classic.Length(Geometry);
          break;
        case "@NumCoords()":
          value = Geometry.Outline().Count();
          break;
        default: return Native.Fail("The stand-in engine does not evaluate the function '" + function + "'");
      }
      result = value.ToString("R", CultureInfo.InvariantCulture);
      return true;
    }

    internal FeatureState WithGeometry(GeometryState geometry)
    {
      Geometry = geometry;
      return this;
    }
  }
}
