// Stand-in for the native engine's aggregate (a collection of geometries of any kind), its geometry instance, and the part handling the collections share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct IAggregate
  {
    private AggregateState S { get { return (AggregateState)Native.Target(data); } }

    public int noOfParts() { return S.Parts.Count; }
    public bool isAMulti() { return S.Leaves().Select(p => p.GeometryClass).Distinct().Count() == 1; }
    public bool isSimpleAggregate() { return S.Parts.Count == 1 && !(S.Parts[0] is AggregateState); }
    public bool appendPart(IGeometry* part) { return Parts.Add(S.Parts, Native.State<GeometryState>(part), "An aggregate"); }
    public IGeometry* getPartAt(uint index) { return Parts.At(S.Parts, index); }
    public IGeometry* removeLastPart() { return Parts.RemoveLast(S.Parts); }
    public IGeometryIterator* getIterator() { return Native.Create<IGeometryIterator>(new GeometryIteratorState(S.Parts)); }
    public bool getMultipleGeometryFlag() { return S.Multiple; }
    public void setMultipleGeometryFlag(bool multiple) { S.Multiple = multiple; }
    public bool hasGeometryInstance(bool recursive) { return S.HasInstance(recursive); }
    public void setGeometryDefinitionReference(int reference) { S.Definition = reference; }
    public int getGeometryDefinitionReference() { return S.Definition; }
    public void setGeometryInstanceLocalOrigin(double x, double y, double z) { S.Origin = new double[] { x, y, z }; }
    public double[] getGeometryInstanceLocalOrigin() { return (double[])S.Origin.Clone(); }
    public double[,] getGeometryInstanceMatrix() { return AggregateState.Square(S.InstanceMatrix); }
    public bool setGeometryInstanceMatrix(double[,] matrix) { return AggregateState.Flat(matrix, out S.InstanceMatrix); }
    public uint getAppearanceReference(bool front) { return front ? S.FrontAppearance : S.BackAppearance; }
    public double[,] getTransformationMatrix() { return AggregateState.Square(S.Transformation ?? AggregateState.Identity()); }
    public bool setTransformationMatrix(double[,] matrix) { return AggregateState.Flat(matrix, out S.Transformation); }
    public bool hasTransformationMatrix() { return S.Transformation != null; }
    public void removeTransformationMatrix() { S.Transformation = null; }

    public void setAppearanceReference(uint reference, bool front)
    {
      if (front)
        S.FrontAppearance = reference;
      else
        S.BackAppearance = reference;
    }

    /// <summary>
    /// The part given is in the instance's local space: it is kept in world coordinates, through
    /// the inverse of the instance matrix and then the local origin.
    /// </summary>
    public bool appendPartInLocalCoordinates(IGeometry* part)
    {
      GeometryState p = Native.State<GeometryState>(part);
      double[] inverse = OrientedArcState.Invert(S.InstanceMatrix);
      if (inverse == null)
        return Native.Fail("The geometry instance matrix cannot be inverted");
      if (!Parts.Add(S.Parts, p, "An aggregate"))
        return false;
      p.Transform(inverse);
      p.Transform(GeometryState.OffsetMatrix(S.Origin[0], S.Origin[1], S.Origin[2]));
      return true;
    }

    /// <summary>
    /// A copy of the part in the instance's local space: less the local origin, then through the
    /// instance matrix.
    /// </summary>
    public IGeometry* getPartAtInLocalCoordinates(uint index)
    {
      GeometryState part = Native.State<GeometryState>(Parts.At(S.Parts, index));
      if (part == null)
        return null;
      part = Native.Copy(part);
      part.Transform(GeometryState.OffsetMatrix(-S.Origin[0], -S.Origin[1], -S.Origin[2]));
      part.Transform(S.InstanceMatrix.Take(12).ToArray());
      return Native.Create<IGeometry>(part);
    }

    /// <summary>
    /// Parts without a name of their own take the aggregate's.
    /// </summary>
    public void resolvePartDefaults()
    {
      foreach (GeometryState part in S.Parts.Where(p => p.Name == null))
      {
        part.Name = S.Name;
        part.NameEncoding = S.NameEncoding;
      }
    }
  }

  internal unsafe partial struct IGeometryTools
  {
    public IAggregate* createAggregate() { return Native.Create<IAggregate>(new AggregateState()); }

    /// <summary>
    /// A path of two curves where the first ends at the second's start; else, when aggregatable,
    /// an aggregate of the two. Both are copies.
    /// </summary>
    public IGeometry* join(IGeometry* first, IGeometry* second, bool aggregatable)
    {
      GeometryState a = Native.Copy(Native.State<GeometryState>(first)), b = Native.Copy(Native.State<GeometryState>(second));
      List<double[]> end = (a as CurveState)?.Stroke(), start = (b as CurveState)?.Stroke();
      if (end != null && start != null && end.Count > 0 && start.Count > 0 && GeometryState.Same(end[end.Count - 1], start[0], false))
      {
        PathState path = AsPath((CurveState)a);
        path.Append((CurveState)b, false);
        return Native.Create<IGeometry>(path);
      }
      if (!aggregatable)
      {
        Native.Fail("The geometries are not two curves that meet, and may not be aggregated");
        return null;
      }
      return Native.Create<IGeometry>(new AggregateState { Parts = { a, b } });
    }

    public IGeometry* refineGeometry(IGeometry* geometry, uint options)
    {
      return Native.Create<IGeometry>(RefineAny(Native.Copy(Native.State<GeometryState>(geometry)), options));
    }

    /// <summary>
    /// By FMEORefineGeometry: areas and curves as RefineArea and RefineCurve do; the parts of a
    /// collection too (128); a collection of one part given as that part (64); an aggregate of
    /// one kind of part given as the multi of that kind (256).
    /// </summary>
    private static GeometryState RefineAny(GeometryState g, uint options)
    {
      if (g is AreaState area)
        return RefineArea(area, options);
      if (g is CurveState curve)
        return Refine(curve, options);
      bool recurse = (options & 128) != 0;
      if (g is AggregateState aggregate && recurse)
        aggregate.Parts = aggregate.Parts.Select(p => RefineAny(p, options)).ToList();
      if (g is MultiAreaState areas && recurse)
        areas.Parts = areas.Parts.Select(p => RefineArea(p, options)).ToList();
      if (g is MultiCurveState curves && recurse)
        curves.Parts = curves.Parts.Select(p => Refine(p, options)).ToList();
      List<GeometryState> parts = g.Children().ToList();
      if ((options & 64) != 0 && g.ClassicType == 512 && parts.Count == 1)
        return parts[0];
      return (options & 256) != 0 && g is AggregateState && parts.Count > 0 ? Multi(parts) ?? g : g;
    }

    private static GeometryState Multi(List<GeometryState> parts)
    {
      if (parts.All(p => p is PointState))
        return new MultiPointState { Parts = parts.Cast<PointState>().ToList() };
      if (parts.All(p => p is CurveState))
        return new MultiCurveState { Parts = parts.Cast<CurveState>().ToList() };
      if (parts.All(p => p is AreaState))
        return new MultiAreaState { Parts = parts.Cast<AreaState>().ToList() };
      if (parts.All(p => p is TextState))
        return new MultiTextState { Parts = parts.Cast<TextState>().ToList() };
      return null;
    }

    /// <summary>
    /// Counts the parts of a collection (of its nested collections too when recursive); a donut
    /// counts its boundaries when splitDonuts, a path its segments when splitPaths.
    /// </summary>
    public int getPartCount(IGeometry* geometry, bool recursive, bool splitDonuts, bool splitPaths)
    {
      return PartCount(Native.State<GeometryState>(geometry), true, recursive, splitDonuts, splitPaths);
    }

    private static int PartCount(GeometryState g, bool top, bool recursive, bool splitDonuts, bool splitPaths)
    {
      int c = g.GeometryClass;
      if (c == 14 || c >= 15 && c <= 18 || c == 30 || c == 31)
        return top || recursive ? g.Children().Sum(p => PartCount(p, false, recursive, splitDonuts, splitPaths)) : 1;
      return g is NullState ? 0 : c == 3 && splitDonuts || c == 7 && splitPaths ? g.Children().Count() : 1;
    }

    /// <summary>
    /// The stand-in's own XML form: its JSON form (every public field, with concrete types) in the
    /// XML that the JSON-to-XML mapping of the runtime gives.
    /// </summary>
    public string createXMLFromGeometry(IGeometry* geometry)
    {
      byte[] json = Encoding.UTF8.GetBytes(Native.ToJson(Native.State<GeometryState>(geometry)));
      using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(json, XmlDictionaryReaderQuotas.Max))
        return XElement.Load(reader).ToString(SaveOptions.DisableFormatting);
    }

    public IGeometry* createGeometryFromXML(string xml)
    {
      try
      {
        MemoryStream json = new MemoryStream();
        using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
        using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(json))
          writer.WriteNode(reader, false);
        GeometryState made = Native.FromJson<GeometryState>(Encoding.UTF8.GetString(json.ToArray()));
        return Native.Create<IGeometry>(made ?? throw new FormatException("It holds no geometry."));
      }
      catch (Exception e)
      {
        Native.Fail("The XML does not give a geometry: " + e.Message);
        return null;
      }
    }
  }

  /// <summary>
  /// The geometry instance: a reference into the session's library (0 for none), a local origin
  /// and a 4x4 matrix kept by rows (only its first three rows act).
  /// </summary>
  internal sealed class AggregateState : GeometryState
  {
    public List<GeometryState> Parts = new List<GeometryState>();
    public bool Multiple;
    public uint FrontAppearance;
    public uint BackAppearance;
    public int Definition;
    public double[] Origin = new double[3];
    public double[] InstanceMatrix = Identity();
    public double[] Transformation;

    internal override int GeometryClass { get { return 14; } }
    internal override int ClassicType { get { return 512; } }

    internal override IEnumerable<GeometryState> Children()
    {
      return Parts;
    }

    /// <summary>
    /// The parts, with nested aggregates opened.
    /// </summary>
    internal IEnumerable<GeometryState> Leaves()
    {
      return Parts.SelectMany(p => p is AggregateState a ? a.Leaves() : new[] { p });
    }

    internal bool HasInstance(bool recursive)
    {
      return Definition != 0 || recursive && Parts.OfType<AggregateState>().Any(a => a.HasInstance(true));
    }

    internal static double[] Identity()
    {
      return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
    }

    internal static double[,] Square(double[] m)
    {
      double[,] square = new double[4, 4];
      for (int i = 0; i < 16; i++)
        square[i / 4, i % 4] = m[i];
      return square;
    }

    internal static bool Flat(double[,] square, out double[] m)
    {
      m = null;
      if (square == null || square.GetLength(0) != 4 || square.GetLength(1) != 4)
        return Native.Fail("The matrix must be 4x4");
      m = square.Cast<double>().ToArray();
      return true;
    }
  }

  /// <summary>
  /// Part handling shared by the aggregate, the multi kinds, the donut's holes and the path's parts.
  /// </summary>
  internal static unsafe class Parts
  {
    /// <summary>
    /// Adds a part that is of the kind the holder takes (never a null geometry).
    /// </summary>
    internal static bool Add<T>(List<T> parts, GeometryState part, string holder) where T : GeometryState
    {
      if (!(part is T) || part is NullState)
        return Native.Fail(holder + " cannot take a part of kind " + part.GetType().Name.Replace("State", ""));
      parts.Add((T)part);
      return true;
    }

    /// <summary>
    /// Copies of an aggregate's parts, added as the holder takes them.
    /// </summary>
    internal static bool From<T>(IAggregate* aggregate, List<T> parts, string holder) where T : GeometryState
    {
      return Native.State<AggregateState>(aggregate).Parts.All(p => Add(parts, Native.Copy(p), holder));
    }

    internal static IGeometry* At<T>(List<T> parts, uint index) where T : GeometryState
    {
      if (index >= parts.Count)
      {
        Native.Fail("Part index " + index + " is past the end of the " + parts.Count + " parts");
        return null;
      }
      return Native.Create<IGeometry>(parts[(int)index]);
    }

    internal static IGeometry* RemoveLast<T>(List<T> parts) where T : GeometryState
    {
      if (parts.Count == 0)
      {
        Native.Fail("There is no part to remove");
        return null;
      }
      T last = parts[parts.Count - 1];
      parts.RemoveAt(parts.Count - 1);
      return Native.Create<IGeometry>(last);
    }
  }
}
