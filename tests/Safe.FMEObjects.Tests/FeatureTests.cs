/*
 * Exercises the feature API of an FME Objects session from end to end. It covers typed attributes,
 * copying between features, classic coordinate editing and transforms, arc and spline conversion,
 * aggregates and donuts, part iteration, OGC text and binary geometry, serialization, functions
 * run through PerformFunction, and feature vectors in memory and on disk. Each test opens its own
 * session and creates its features from it, disposing most of them through nested using blocks.
 * Failures are expected as FMEOException, and the reason is checked in FmeErrorMessage.
 * Coordinates that pass through trigonometry are passed through Round before any exact comparison.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class FeatureTests
  {
    /// <summary>
    /// Each typed setter is read back by the matching getter, and the results are boxed into object
    /// arrays, so Assert.Equal compares both value and CLR type. The same feature is then used to
    /// check string conversion, null and missing attributes, lists, sequenced order, encodings and
    /// getter failures.
    /// </summary>
    [Fact]
    public void AttributesKeepTheirTypesAndConvert()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      {
        f.SetStringAttribute("name", "42.9");
        f.SetIntAttribute("int", -4);
        f.SetUnsignedIntAttribute("uint", 4000000000);
        f.SetShortAttribute("short", -300);
        f.SetUnsignedShortAttribute("ushort", 60000);
        f.SetLongAttribute("long", -9000000000);
        f.SetUnsignedLongAttribute("ulong", 18000000000000000000);
        f.SetByteAttribute("byte", -7);
        f.SetFloatAttribute("float", 1.5f);
        f.SetDoubleAttribute("double", 12.25);
        f.SetBooleanAttribute("bool", true);
        // SetAttribute with only a name still creates an attribute. The later RemoveAttribute and
        // AttributeExists pair checks that it is gone, which is why it is absent from the name
        // list.
        f.SetAttribute("flag");
        Assert.Equal(new object[] { -4, 4000000000u, (short)-300, (ushort)60000, -9000000000, 18000000000000000000, (sbyte)-7, 1.5f, 12.25, true },
          new object[] { f.GetIntAttribute("int"), f.GetUnsignedIntAttribute("uint"), f.GetShortAttribute("short"), f.GetUnsignedShortAttribute("ushort"),
            f.GetLongAttribute("long"), f.GetUnsignedLongAttribute("ulong"), f.GetByteAttribute("byte"), f.GetFloatAttribute("float"),
            f.GetDoubleAttribute("double"), f.GetBooleanAttribute("bool") });
        // The string "42.9" read as an int gives 42, with the fraction dropped, while the double
        // getter keeps 42.9.
        Assert.Equal(42, f.GetIntAttribute("name"));
        Assert.Equal(42.9, f.GetDoubleAttribute("name"));
        Assert.Equal("12.25", f.GetStringAttribute("double"));
        Assert.Equal(FMEOAttributeType.Real64, f.GetAttributeType("double"));
        f.RemoveAttribute("flag");
        Assert.False(f.AttributeExists("flag"));
        StringCollection names = new StringCollection();
        f.GetAllAttributeNames(names);
        // Names come back in the order they were first set, without the removed "flag".
        Assert.Equal(new[] { "name", "int", "uint", "short", "ushort", "long", "ulong", "byte", "float", "double", "bool" }, SessionTests.Strings(names));

        f.SetAttributeNullWithType("empty", FMEOAttributeType.Int32);
        bool isNull = false, isMissing = false;
        FMEOAttributeType type = FMEOAttributeType.Undefined;
        // All three ref values are overwritten on every call. The second call, on an unset name,
        // resets them to not null, missing and Undefined rather than keeping the values from the
        // first call.
        f.GetAttributeNullMissingAndType("empty", ref isNull, ref isMissing, ref type);
        Assert.Equal(new object[] { true, false, FMEOAttributeType.Int32 }, new object[] { isNull, isMissing, type });
        f.GetAttributeNullMissingAndType("nothing", ref isNull, ref isMissing, ref type);
        Assert.Equal(new object[] { false, true, FMEOAttributeType.Undefined }, new object[] { isNull, isMissing, type });

        // The "{}" suffix writes one element per string, stops{0} to stops{2}. Reads use either
        // the indexed name or the bare list name, and GetListAttribute returns false once the list
        // is removed.
        f.SetListAttribute("stops{}", new StringCollection { "a", "b", "c" });
        Assert.Equal("b", f.GetStringAttribute("stops{1}"));
        StringCollection values = new StringCollection();
        Assert.True(f.GetListAttribute("stops", values));
        Assert.Equal(new[] { "a", "b", "c" }, SessionTests.Strings(values));
        f.RemoveListAttribute("stops{}");
        Assert.False(f.GetListAttribute("stops", values));

        // A sequenced name keeps the position of its first set: setting "z" again updates its
        // value without moving it behind "a".
        f.SetSequencedAttribute("z", "1");
        f.SetSequencedAttribute("a", "2");
        f.SetSequencedAttribute("z", "3");
        names.Clear();
        f.GetSequencedAttributeList(names);
        Assert.Equal(new[] { "z", "a" }, SessionTests.Strings(names));

        // Zürich has a character outside ASCII, so the round trip through iso-8859-1 checks that
        // the encoding is kept; the type is then reported as EncodedString.
        f.SetEncodedAttribute("label", "Zürich", "iso-8859-1");
        Assert.Equal("Zürich", f.GetEncodedAttribute("label", "iso-8859-1"));
        Assert.Equal("iso-8859-1", f.GetAttributeEncoding("label"));
        Assert.Equal(FMEOAttributeType.EncodedString, f.GetAttributeType("label"));

        // A missing name, a string that is not a boolean, and a typed null each throw, and each
        // message carries its reason; Message is the same text as FmeErrorMessage.
        FMEOException missing = Assert.Throws<FMEOException>(() => f.GetIntAttribute("nothing"));
        Assert.Contains("missing", missing.FmeErrorMessage);
        Assert.Equal(missing.FmeErrorMessage, missing.Message);
        Assert.Contains("not a", Assert.Throws<FMEOException>(() => f.GetBooleanAttribute("label")).FmeErrorMessage);
        Assert.Contains("null", Assert.Throws<FMEOException>(() => f.GetDoubleAttribute("empty")).FmeErrorMessage);
        Assert.Throws<FMEOException>(() => f.GetAttributeEncoding("nothing"));
      }
    }

    /// <summary>
    /// Source holds "Main St", and target holds "Old St" and "kept". MergeAttributes leaves
    /// target's existing "name" alone, the prefixed merge adds src_name, and CloneAttributes
    /// replaces target's whole attribute set. Clone also carries the feature type and coordinate
    /// system, and again drops "kept".
    /// </summary>
    [Fact]
    public void CopiesCloneAndMergeAttributes()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature source = session.CreateFeature())
      using (IFMEOFeature target = session.CreateFeature())
      {
        source.FeatureType = "roads";
        source.CoordinateSystem = "LL84";
        source.SetStringAttribute("name", "Main St");
        target.SetStringAttribute("name", "Old St");
        target.SetStringAttribute("kept", "yes");
        source.MergeAttributes(target);
        source.MergeAttributesWithPrefix(target, "src_");
        Assert.Equal(new[] { "Old St", "Main St" }, new[] { target.GetStringAttribute("name"), target.GetStringAttribute("src_name") });
        source.CloneAttributes(target);
        Assert.Equal("Main St", target.GetStringAttribute("name"));
        Assert.False(target.AttributeExists("kept"));
        target.SetStringAttribute("kept", "yes");
        source.Clone(target);
        Assert.Equal(new[] { "roads", "LL84" }, new[] { target.FeatureType, target.CoordinateSystem });
        Assert.False(target.AttributeExists("kept"));
        // A null target is reported as FMEOException itself, since Assert.Throws checks the exact
        // type.
        Assert.Throws<FMEOException>(() => source.Clone(null));
      }
    }

    /// <summary>
    /// The geometry type follows the coordinates: one vertex makes a Point and more make a Line.
    /// Setting the type to Polygon keeps the vertices.
    /// </summary>
    [Fact]
    public void ClassicCoordinatesBuildTheGeometry()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      {
        Assert.Equal(FMEOGeometry.Undefined, f.GeometryType);
        f.Add2DCoordinate(1, 2);
        Assert.Equal(FMEOGeometry.Point, f.GeometryType);
        // Adds (5,2), (5,6) and (1,6) after the first vertex (1,2), so there are four vertices and
        // index 2 is (5,6).
        f.Add2DCoordinates(3, new double[] { 5, 5, 1 }, new double[] { 2, 6, 6 });
        Assert.Equal(FMEOGeometry.Line, f.GeometryType);
        Assert.Equal(new[] { 4, 4 }, new[] { f.NumberCoordinates, f.NumVertices });
        Assert.Equal(new double[] { 5, 6 }, f.Get2DCoordinate(2));

        f.GeometryType = FMEOGeometry.Polygon;
        Assert.Equal(FMEOOrientationRule.RightHandRule, f.Orientation);
        // Switching to the left-hand rule reverses the ring to (1,6), (5,6), (5,2), (1,2), so
        // index 0 now reads (1,6).
        f.Orientation = FMEOOrientationRule.LeftHandRule;
        Assert.Equal(FMEOOrientationRule.LeftHandRule, f.Orientation);
        Assert.Equal(new double[] { 1, 6 }, f.Get2DCoordinate(0));

        // A 3D coordinate makes the whole feature 3D: the four earlier vertices get z 0, and the
        // new vertex lands at index 4.
        f.Add3DCoordinate(1, 2, 7);
        Assert.Equal(FMEODimension.Three, f.Dimension);
        Assert.Equal(new double[] { 1, 2, 7 }, f.Get3DCoordinate(4));
        double[] x = new double[5], y = new double[5], z = new double[5];
        f.GetAll3DCoordinates(x, y, z);
        // The arrays come back as x, then y, then z: x is 1,5,5,1,1; y is 6,6,2,2,2; z is
        // 0,0,0,0,7.
        Assert.Equal(new[] { 1, 5, 5, 1, 1, 6, 6, 2, 2, 2, 0, 0, 0, 0, 7.0 }, x.Concat(y).Concat(z));
        // Back in two dimensions, the z of index 4 reads 0. Index 5 is one past the five vertices,
        // so reading it throws.
        f.Dimension = FMEODimension.Two;
        Assert.Equal(new[] { 5, 6, 0.0 }, new[] { f.GetXCoordinate(1), f.GetYCoordinate(1), f.GetZCoordinate(4) });
        Assert.Throws<FMEOException>(() => f.GetXCoordinate(5));

        // ResetCoordinates empties the vertices but keeps the geometry type; ResetFeature clears
        // the type as well.
        f.ResetCoordinates();
        Assert.Equal(0, f.NumberCoordinates);
        Assert.Equal(FMEOGeometry.Polygon, f.GeometryType);
        f.ResetFeature();
        Assert.Equal(FMEOGeometry.Undefined, f.GeometryType);
      }
    }

    [Fact]
    public void TransformsMoveTheCoordinates()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      {
        // Starts with (1,0) and (3,2). BoundingBox returns min x, max x, min y, max y.
        f.Add2DCoordinates(2, new double[] { 1, 3 }, new double[] { 0, 2 });
        Assert.Equal(new double[] { 1, 3, 0, 2 }, f.BoundingBox());
        // The angle is in degrees about (1,0). (3,2) is (2,2) from the pivot and turns to (-2,2),
        // so it lands at (-1,2), while (1,0) stays put.
        f.Rotate2D(1, 0, 90);
        Assert.Equal(new double[] { -1, 2 }, Round(f.Get2DCoordinate(1)));
        // Scale gives (2,0) and (-2,6), and the offset gives (12,20) and (8,26). The z factor and
        // the z offset leave the feature two-dimensional.
        f.Scale(2, 3, 4);
        f.Offset(10, 20, 30);
        Assert.Equal(FMEODimension.Two, f.Dimension);
        Assert.Equal(new double[] { 8, 12, 20, 26 }, Round(f.BoundingBox()));
        // This matrix swaps x and y, giving (20,12) and (26,8).
        f.MatrixTransform(0, 1, 1, 0);
        Assert.Equal(new double[] { 20, 26, 8, 12 }, Round(f.BoundingBox()));
        // Once the feature is 3D, z starts at 0. The offset lifts it to 5 and the matrix doubles
        // it to 10; BoundingCube appends min z and max z.
        f.Dimension = FMEODimension.Three;
        f.Offset(0, 0, 5);
        f.MatrixTransform3D(1, 0, 0, 0, 1, 0, 0, 0, 2);
        Assert.Equal(new double[] { 20, 26, 8, 12, 10, 10 }, Round(f.BoundingCube()));
        f.ResetCoordinates();
        // With no coordinates there is no box, so BoundingBox throws.
        Assert.Throws<FMEOException>(() => f.BoundingBox());
      }
    }

    [Fact]
    public void ArcsSplinesAndPointsInPolygons()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      {
        // The expected points at indices 0, 2 and 4 are (10,24), (8,20) and (10,16). They lie 4
        // from (10,20) along y and 2 along x, and the result is a Line.
        f.ConvertArcToPoints(10, 20, 4, 2, 5, 0, 180, 90);
        Assert.Equal(FMEOGeometry.Line, f.GeometryType);
        Assert.Equal(new double[] { 10, 24, 8, 20, 10, 16 }, Round(f.Get2DCoordinate(0).Concat(f.Get2DCoordinate(2)).Concat(f.Get2DCoordinate(4)).ToArray()));

        f.ResetCoordinates();
        f.Add2DCoordinates(3, new double[] { 5, 0, -5 }, new double[] { 0, 5, 0 });
        // Three points on a circle collapse to a Point at the centre (0,0). Radius 5, start 0 and
        // sweep 180 are written to the three named attributes.
        f.ConvertPointsToArc("radius", "start", "sweep");
        Assert.Equal(FMEOGeometry.Point, f.GeometryType);
        Assert.Equal(new double[] { 0, 0, 5, 0, 180 }, Round(f.Get2DCoordinate(0).Concat(new[] { "radius", "start", "sweep" }.Select(f.GetDoubleAttribute)).ToArray()));

        f.ResetFeature();
        // Four input points give 13 coordinates: 3 spans of 4, plus the last point. Indices 4 and
        // 12 fall on the inputs (1,1) and (3,1), and index 2 lies between the first two inputs at
        // (0.5,0.625).
        f.Add2DCoordinates(4, new double[] { 0, 1, 2, 3 }, new double[] { 0, 1, 0, 1 });
        f.InterpolateSpline(4, true);
        Assert.Equal(13, f.NumberCoordinates);
        Assert.Equal(new double[] { 0.5, 0.625, 1, 1, 3, 1 }, Round(f.Get2DCoordinate(2).Concat(f.Get2DCoordinate(4)).Concat(f.Get2DCoordinate(12)).ToArray()));

        // The square has a hole from 1 to 9, so with false the point (0.5,5) falls in the band
        // between the rings. After OuterShell drops the hole, true yields the centre (5,5). A Line
        // has no interior, so the call throws.
        f.ImportGeometryFromOGCWKT("POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0), (1 1, 9 1, 9 9, 1 9, 1 1))");
        Assert.Equal(new double[] { 0.5, 5 }, f.GeneratePointInPolygon(false));
        f.OuterShell();
        Assert.Equal(FMEOGeometry.Polygon, f.GeometryType);
        Assert.Equal(new double[] { 5, 5 }, f.GeneratePointInPolygon(true));
        f.GeometryType = FMEOGeometry.Line;
        Assert.Throws<FMEOException>(() => f.GeneratePointInPolygon(true));
      }
    }

    [Fact]
    public void ChopBufferAggregatesAndDonuts()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      using (IFMEOFeatureVector parts = session.CreateFeatureVector())
      {
        // The line has five vertices. A limit of 5 leaves it as is and returns false; a limit of 3
        // returns true and makes an aggregate whose second part starts at (2,0).
        f.Add2DCoordinates(5, new double[] { 0, 1, 2, 3, 4 }, new double[] { 0, 0, 0, 0, 0 });
        Assert.False(f.ChopUp(5));
        Assert.True(f.ChopUp(3));
        Assert.Equal(FMEOGeometry.Aggregate, f.GeometryType);
        // The attribute is set after chopping and still reaches the split part, so SplitAggregate
        // carries the feature's attributes onto each part.
        f.SetStringAttribute("name", "chopped");
        f.SplitAggregate(parts, false);
        Assert.Equal(2, parts.Count);
        Assert.Equal("LINESTRING (2 0, 3 0, 4 0)", parts.GetAt(1).ExportGeometryToOGCWKT());
        Assert.Equal("chopped", parts.GetAt(1).GetStringAttribute("name"));

        f.ImportGeometryFromOGCWKT("LINESTRING (0 0, 10 0)");
        f.Buffer(1, 1);
        Assert.Equal(20 + Math.PI, double.Parse(f.PerformFunction("@Area()")), 2);
        Assert.Equal(new double[] { -1, 11, -1, 1 }, Round(f.BoundingBox()));

        // The input is three polygons: a square of side 10, a square of side 2 inside it, and a
        // separate triangle. With true, MakeDonuts returns the big square holed by the small one,
        // then the triangle, then the small square again on its own.
        f.ImportGeometryFromOGCWKT("MULTIPOLYGON (((0 0, 10 0, 10 10, 0 10, 0 0)), ((2 2, 4 2, 4 4, 2 4, 2 2)), ((20 0, 21 0, 21 1, 20 0)))");
        parts.ClearAndDispose();
        f.MakeDonuts(parts, true);
        Assert.Equal(new[] { "POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0), (2 2, 4 2, 4 4, 2 4, 2 2))", "POLYGON ((20 0, 21 0, 21 1, 20 0))",
          "POLYGON ((2 2, 4 2, 4 4, 2 4, 2 2))" }, Enumerable.Range(0, 3).Select(i => parts.GetAt(i).ExportGeometryToOGCWKT()));
        Assert.Equal(FMEOGeometry.Donut, parts.GetAt(0).GeometryType);

        IFMEOFeature donut = parts.GetAt(0);
        // Clear, unlike ClearAndDispose, leaves the donut usable. GetDonutParts then fills the
        // vector with its outer ring and its hole, which BuildAggregateFeature joins into a
        // multipolygon.
        parts.Clear();
        donut.GetDonutParts(parts);
        f.BuildAggregateFeature(parts);
        Assert.Equal("MULTIPOLYGON (((0 0, 10 0, 10 10, 0 10, 0 0)), ((2 2, 4 2, 4 4, 2 4, 2 2)))", f.ExportGeometryToOGCWKT());
        // f now holds an aggregate rather than a donut, so GetDonutParts throws; a null vector
        // passed to SplitAggregate throws too.
        Assert.Throws<FMEOException>(() => f.GetDonutParts(parts));
        Assert.Throws<FMEOException>(() => f.SplitAggregate(null, true));
      }
    }

    [Fact]
    public void PartIteratorWalksAndWritesTheParts()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      {
        // There are three top-level parts: a point, a polygon with one hole, and a 3D
        // multilinestring.
        f.ImportGeometryFromOGCWKT("GEOMETRYCOLLECTION (POINT (1 2), POLYGON ((0 0, 4 0, 4 4, 0 0), (1 1, 2 1, 1 2, 1 1)), "
          + "MULTILINESTRING Z ((0 0 1, 1 1 1), (5 5 2, 6 6 2)))");
        using (IFMEOPartIterator parts = f.GetPartIterator(false, false))
        {
          // Before the first Next there is no current part, so NoOfVertices throws.
          Assert.Throws<FMEOException>(() => parts.NoOfVertices);
          Assert.True(parts.Next() && parts.Next());
          // The second part is the holed polygon, reported as Donut with 4 + 4 = 8 vertices.
          Assert.Equal(new object[] { FMEOGeometry.Donut, 8 }, new object[] { parts.GeometryType, parts.NoOfVertices });
          Assert.True(parts.Next());
          Assert.Equal(new object[] { FMEOGeometry.Aggregate, FMEODimension.Three }, new object[] { parts.GeometryType, parts.Dimension });
          // These are the z values of both lines in vertex order: 1,1 and then 2,2.
          Assert.Equal(new double[] { 1, 1, 2, 2 }, parts.GetZCoordinates());
          // This iterator walks the two lines of the current aggregate, and its writes go straight
          // into f's geometry.
          using (IFMEOPartIterator lines = parts.GetPartIterator(false, false))
          {
            Assert.True(lines.Next() && lines.Next());
            // Vertex 1 of the second line becomes (7,8,9) and the x of vertex 0 becomes -5; a
            // third Next finds no more lines.
            lines.SetXYZCoordinate(1, new FMEOCoord3D(7, 8, 9));
            lines.SetXCoordinate(0, -5);
            Assert.False(lines.Next());
          }
          Assert.False(parts.Next());
          // Reset returns to before the first part. One Next lands on the point, which has only
          // vertex 0, so reading vertex 1 throws.
          parts.Reset();
          Assert.True(parts.Next());
          parts.SetXYCoordinate(0, new FMEOCoord2D(3, 4));
          Assert.Throws<FMEOException>(() => parts.GetXCoordinate(1));
        }
        // The export is now 3D throughout, with the 2D parts given z 0, and it carries all three
        // edits.
        Assert.Equal("GEOMETRYCOLLECTION Z (POINT Z (3 4 0), POLYGON Z ((0 0 0, 4 0 0, 4 4 0, 0 0 0), (1 1 0, 2 1 0, 1 2 0, 1 1 0)), "
          + "MULTILINESTRING Z ((0 0 1, 1 1 1), (-5 5 2, 7 8 9)))", f.ExportGeometryToOGCWKT());

        // With both flags true, the walk yields 5 parts and none of them is an aggregate.
        IFMEOPartIterator flat = f.GetPartIterator(true, true);
        int count = 0;
        for (; flat.Next(); count++)
          Assert.NotEqual(FMEOGeometry.Aggregate, flat.GeometryType);
        Assert.Equal(5, count);
      }
    }

    [Fact]
    public void OgcTextAndBinaryRoundTrip()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      using (IFMEOFeature copy = session.CreateFeature())
      {
        // Each text must come back unchanged from WKT, and unchanged again after passing through
        // WKB into the second feature.
        foreach (string text in new[] { "POINT (1 2)", "POINT Z (1 2 3)", "LINESTRING (0 0, 1.5 2, -3 4)",
          "POLYGON ((0 0, 4 0, 4 4, 0 0), (1 1, 2 1, 1 2, 1 1))", "MULTIPOINT ((1 2), (3 4))",
          "MULTILINESTRING Z ((0 0 1, 1 1 1), (2 2 2, 3 3 3))", "MULTIPOLYGON (((0 0, 1 0, 1 1, 0 0)), ((5 5, 6 5, 6 6, 5 5)))",
          "GEOMETRYCOLLECTION (POINT (1 2), LINESTRING (0 0, 1 1))" })
        {
          f.ImportGeometryFromOGCWKT(text);
          Assert.Equal(text, f.ExportGeometryToOGCWKT());
          copy.ImportGeometryFromOGCWKB(f.ExportGeometryToOGCWKB());
          Assert.Equal(text, copy.ExportGeometryToOGCWKT());
        }
        f.ImportGeometryFromOGCWKB("00000003E93FF000000000000040000000000000004008000000000000");
        Assert.Equal("POINT Z (1 2 3)", f.ExportGeometryToOGCWKT());
        // Lowercase input without spaces is accepted, and the open ring is closed by repeating its
        // first point.
        f.ImportGeometryFromOGCWKT("polygon((0 0,2 0,0 2))");
        Assert.Equal("POLYGON ((0 0, 2 0, 0 2, 0 0))", f.ExportGeometryToOGCWKT());

        // Every malformed input, the empty string included, throws with "OGC WKT" in the message,
        // and malformed binary throws with "OGC WKB".
        foreach (string bad in new[] { "POINT (1)", "LINESTRING (0 0, 1 1", "CIRCLE (0 0)", "POINT (1 2) extra", "" })
          Assert.Contains("OGC WKT", Assert.Throws<FMEOException>(() => f.ImportGeometryFromOGCWKT(bad)).FmeErrorMessage);
        foreach (string bad in new[] { "01010000", "0108000000", "zz" })
          Assert.Contains("OGC WKB", Assert.Throws<FMEOException>(() => f.ImportGeometryFromOGCWKB(bad)).FmeErrorMessage);
        // The failed imports left the last good geometry, the polygon, in place.
        Assert.Equal(FMEOGeometry.Polygon, f.GeometryType);
        // After ResetFeature there is no geometry left to export.
        f.ResetFeature();
        Assert.Throws<FMEOException>(() => f.ExportGeometryToOGCWKT());
      }
    }

    [Fact]
    public void SerializedFeaturesComeBackWhole()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      using (IFMEOFeature copy = session.CreateFeature())
      {
        f.FeatureType = "parcels";
        f.SetLongAttribute("id", 1234567890123);
        f.ImportGeometryFromOGCWKT("POLYGON Z ((0 0 1, 4 0 1, 4 4 1, 0 0 1), (1 1 1, 2 1 1, 1 2 1, 1 1 1))");
        // SerializeSize is the exact length needed: one byte fewer makes Serialize return false
        // rather than throw.
        int size = f.SerializeSize(null);
        Assert.False(f.Serialize(new byte[size - 1], size - 1, null));
        byte[] buffer = new byte[size];
        Assert.True(f.Serialize(buffer, size, null));
        Assert.True(copy.Deserialize(buffer, size, null));
        // The long id is read back as text, which checks that the value beyond 32 bits survives.
        Assert.Equal(new[] { "parcels", "1234567890123" }, new[] { copy.FeatureType, copy.GetStringAttribute("id") });
        Assert.Equal(f.ExportGeometryToOGCWKT(), copy.ExportGeometryToOGCWKT());
        // A three-byte buffer is not a serialized feature, so Deserialize returns false.
        Assert.False(copy.Deserialize(new byte[] { 1, 2, 3 }, 3, null));
      }
    }

    [Fact]
    public void FunctionsMeasureTheFeature()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature f = session.CreateFeature())
      {
        f.ImportGeometryFromOGCWKT("POLYGON ((0 0, 4 0, 4 3, 0 3, 0 0), (1 1, 2 1, 2 2, 1 2, 1 1))");
        // The 4×3 outer ring minus the 1×1 hole gives an area of 11. Perimeters of 14 and 4 give a
        // length of 18, and two closed rings of 5 vertices give 10 coordinates. Results come back
        // as strings.
        Assert.Equal(new[] { "11", "18", "10" }, new[] { "@Area()", "@Length()", "@NumCoords()" }.Select(f.PerformFunction));
        Assert.Contains("@Bogus()", Assert.Throws<FMEOException>(() => f.PerformFunction("@Bogus()")).FmeErrorMessage);
      }
    }

    [Fact]
    public void VectorsHoldAndProcessFeatures()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeatureVector vector = session.CreateFeatureVector())
      using (IFMEOFeatureVectorOnDisk disk = session.CreateFeatureVectorOnDisk(7))
      {
        IFMEOFeature[] features = new IFMEOFeature[3];
        for (int i = 0; i < 3; i++)
        {
          features[i] = session.CreateFeature();
          features[i].SetIntAttribute("n", i);
          features[i].Add2DCoordinates(2, new double[] { 0, i + 1 }, new double[] { 0, 0 });
        }
        // Appending 0 and 2 and then inserting 1 at index 1 gives the order 0,1,2. GetAt returns
        // the same object that was stored, index 3 is past the end, and a null entry is refused.
        vector.Append(features[0]);
        vector.Append(features[2]);
        vector.InsertAt(1, features[1]);
        Assert.Same(features[1], vector.GetAt(1));
        Assert.True(vector.Contains(features[2]));
        Assert.Throws<FMEOException>(() => vector.GetAt(3));
        Assert.Throws<FMEOException>(() => vector.Append(null));
        // The collection pairs a function with the attribute that takes its result. Feature 2,
        // which is not the one the call is made on, runs from x 0 to 3 and so gets a length of 3.
        features[0].ProcessFeatures(vector, new StringCollection { "@Length()", "length" });
        Assert.Equal(3, features[2].GetDoubleAttribute("length"));

        // After the insert at 0, the disk vector holds features 2,0,1,2.
        foreach (IFMEOFeature feature in features)
          disk.Append(feature);
        disk.InsertAt(0, features[2]);
        features[0].ProcessFeaturesOnDisk(disk, new StringCollection { "@NumCoords()", "coords" });
        // Index 0 is feature 2, with 2 coordinates and an x of 3 at vertex 1.
        using (IFMEOFeature read = disk.GetAt(0))
          Assert.Equal(new double[] { 2, 2, 3 }, new[] { read.GetIntAttribute("n"), read.GetIntAttribute("coords"), read.GetXCoordinate(1) });
        // Remove(1) returns feature 0, which sat there, and the count drops from 4 to 3.
        using (IFMEOFeature removed = disk.Remove(1))
          Assert.Equal(0, removed.GetIntAttribute("n"));
        Assert.Equal(3, disk.Count);
        Assert.Throws<FMEOException>(() => disk.GetAt(3));
        disk.Clear();
        Assert.Equal(0, disk.Count);

        // RemoveLast returns feature 2 itself and takes it out of the vector, so it is disposed
        // here; ClearAndDispose then disposes only the features left.
        Assert.Same(features[2], vector.RemoveLast());
        Assert.False(vector.Contains(features[2]));
        features[2].Dispose();
        vector.ClearAndDispose();
        Assert.Equal(0, vector.Count);
        // Removing from an empty vector throws.
        Assert.Throws<FMEOException>(() => vector.RemoveLast());
      }
    }

    /// <summary>
    /// Rounds every value to 9 decimals, so tiny floating-point error from trigonometry does not
    /// break exact comparisons.
    /// </summary>
    private static double[] Round(double[] values)
    {
      return Array.ConvertAll(values, v => Math.Round(v, 9));
    }
  }
}
