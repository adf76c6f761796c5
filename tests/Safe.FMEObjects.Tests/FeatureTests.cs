using System;
using System.Collections.Specialized;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class FeatureTests
  {
    [Fact]
    public void AttributesKeepTheirTypesAndConvert()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature feature = session.CreateFeature())
      {
        feature.SetStringAttribute("name", "Main St");
        feature.SetIntAttribute("lanes", -4);
        feature.SetUnsignedIntAttribute("uint", 4000000000);
        feature.SetShortAttribute("short", -300);
        feature.SetUnsignedShortAttribute("ushort", 60000);
        feature.SetLongAttribute("long", -9000000000);
        feature.SetUnsignedLongAttribute("ulong", 18000000000000000000);
        feature.SetByteAttribute("byte", -7);
        feature.SetFloatAttribute("float", 1.5f);
        feature.SetDoubleAttribute("width", 12.25);
        feature.SetBooleanAttribute("paved", true);
        feature.SetStringAttribute("count", "42.9");
        feature.SetAttribute("flag");

        Assert.Equal("Main St", feature.GetStringAttribute("name"));
        Assert.Equal(-4, feature.GetIntAttribute("lanes"));
        Assert.Equal(4000000000u, feature.GetUnsignedIntAttribute("uint"));
        Assert.Equal(-300, feature.GetShortAttribute("short"));
        Assert.Equal(60000, feature.GetUnsignedShortAttribute("ushort"));
        Assert.Equal(-9000000000, feature.GetLongAttribute("long"));
        Assert.Equal(18000000000000000000, feature.GetUnsignedLongAttribute("ulong"));
        Assert.Equal(-7, feature.GetByteAttribute("byte"));
        Assert.Equal(1.5f, feature.GetFloatAttribute("float"));
        Assert.Equal(12.25, feature.GetDoubleAttribute("width"));
        Assert.True(feature.GetBooleanAttribute("paved"));
        Assert.Equal(42, feature.GetIntAttribute("count"));
        Assert.Equal(42.9, feature.GetDoubleAttribute("count"));
        Assert.Equal("12.25", feature.GetStringAttribute("width"));
        Assert.Equal(FMEOAttributeType.Real64, feature.GetAttributeType("width"));
        Assert.Equal(FMEOAttributeType.Boolean, feature.GetAttributeType("paved"));
        Assert.True(feature.AttributeExists("flag"));

        feature.RemoveAttribute("flag");
        Assert.False(feature.AttributeExists("flag"));
        StringCollection names = new StringCollection();
        feature.GetAllAttributeNames(names);
        Assert.Equal(new[] { "name", "lanes", "uint", "short", "ushort", "long", "ulong", "byte", "float", "width", "paved", "count" },
                     SessionTests.Strings(names));

        feature.SetAttributeNullWithType("empty", FMEOAttributeType.Int32);
        bool isNull = false, isMissing = false;
        FMEOAttributeType type = FMEOAttributeType.Undefined;
        feature.GetAttributeNullMissingAndType("empty", ref isNull, ref isMissing, ref type);
        Assert.True(isNull);
        Assert.False(isMissing);
        Assert.Equal(FMEOAttributeType.Int32, type);
        feature.GetAttributeNullMissingAndType("nothing", ref isNull, ref isMissing, ref type);
        Assert.True(isMissing);
        Assert.False(isNull);

        feature.SetListAttribute("stops{}", new StringCollection { "a", "b", "c" });
        Assert.Equal("b", feature.GetStringAttribute("stops{1}"));
        StringCollection values = new StringCollection();
        Assert.True(feature.GetListAttribute("stops", values));
        Assert.Equal(new[] { "a", "b", "c" }, SessionTests.Strings(values));
        feature.RemoveListAttribute("stops{}");
        Assert.False(feature.GetListAttribute("stops", values));

        feature.SetSequencedAttribute("z", "1");
        feature.SetSequencedAttribute("a", "2");
        feature.SetSequencedAttribute("z", "3");
        names.Clear();
        feature.GetSequencedAttributeList(names);
        Assert.Equal(new[] { "z", "a" }, SessionTests.Strings(names));
        Assert.Equal("3", feature.GetStringAttribute("z"));

        feature.SetEncodedAttribute("label", "Zürich", "iso-8859-1");
        Assert.Equal("Zürich", feature.GetEncodedAttribute("label", "iso-8859-1"));
        Assert.Equal("iso-8859-1", feature.GetAttributeEncoding("label"));
        Assert.Equal(FMEOAttributeType.EncodedString, feature.GetAttributeType("label"));
      }
    }

    [Fact]
    public void MissingAttributesAndWrongTypesFail()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature feature = session.CreateFeature())
      {
        feature.SetStringAttribute("name", "Main St");
        feature.SetAttributeNullWithType("empty", FMEOAttributeType.Real64);
        Assert.Contains("missing", Assert.Throws<FMEOException>(() => feature.GetIntAttribute("nothing")).FmeErrorMessage);
        Assert.Contains("not a", Assert.Throws<FMEOException>(() => feature.GetDoubleAttribute("name")).FmeErrorMessage);
        Assert.Contains("not a", Assert.Throws<FMEOException>(() => feature.GetBooleanAttribute("name")).FmeErrorMessage);
        Assert.Contains("null", Assert.Throws<FMEOException>(() => feature.GetDoubleAttribute("empty")).FmeErrorMessage);
        Assert.Throws<FMEOException>(() => feature.GetAttributeEncoding("nothing"));
        Assert.Throws<FMEOException>(() => feature.Clone(null));
      }
    }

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
        source.SetIntAttribute("lanes", 4);
        target.SetStringAttribute("name", "Old St");
        target.SetStringAttribute("kept", "yes");

        source.MergeAttributes(target);
        Assert.Equal("Old St", target.GetStringAttribute("name"));
        Assert.Equal(4, target.GetIntAttribute("lanes"));
        source.MergeAttributesWithPrefix(target, "src_");
        Assert.Equal("Main St", target.GetStringAttribute("src_name"));

        source.CloneAttributes(target);
        Assert.Equal("Main St", target.GetStringAttribute("name"));
        Assert.False(target.AttributeExists("kept"));

        target.SetStringAttribute("kept", "yes");
        source.Clone(target);
        Assert.Equal("roads", target.FeatureType);
        Assert.Equal("LL84", target.CoordinateSystem);
        Assert.False(target.AttributeExists("kept"));
        target.SetIntAttribute("lanes", 2);
        Assert.Equal(4, source.GetIntAttribute("lanes"));

        source.ResetFeature();
        Assert.Equal("", source.FeatureType);
        Assert.False(source.AttributeExists("name"));
      }
    }

    [Fact]
    public void ClassicCoordinatesBuildTheGeometry()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature feature = session.CreateFeature())
      {
        Assert.Equal(FMEOGeometry.Undefined, feature.GeometryType);
        Assert.False(feature.HasGeometry());
        feature.Add2DCoordinate(1, 2);
        Assert.Equal(FMEOGeometry.Point, feature.GeometryType);
        feature.Add2DCoordinates(3, new double[] { 5, 5, 1 }, new double[] { 2, 6, 6 });
        Assert.Equal(FMEOGeometry.Line, feature.GeometryType);
        Assert.Equal(FMEODimension.Two, feature.Dimension);
        Assert.Equal(4, feature.NumberCoordinates);
        Assert.Equal(4, feature.NumVertices);
        Assert.Equal(new double[] { 5, 6 }, feature.Get2DCoordinate(2));

        feature.GeometryType = FMEOGeometry.Polygon;
        Assert.Equal(FMEOGeometry.Polygon, feature.GeometryType);
        Assert.Equal(FMEOOrientationRule.RightHandRule, feature.Orientation);
        feature.Orientation = FMEOOrientationRule.LeftHandRule;
        Assert.Equal(FMEOOrientationRule.LeftHandRule, feature.Orientation);
        Assert.Equal(new double[] { 1, 6 }, feature.Get2DCoordinate(0));

        feature.Add3DCoordinate(1, 2, 7);
        Assert.Equal(FMEODimension.Three, feature.Dimension);
        Assert.Equal(new double[] { 1, 2, 7 }, feature.Get3DCoordinate(4));
        Assert.Equal(0, feature.GetZCoordinate(0));
        double[] x = new double[5], y = new double[5], z = new double[5];
        feature.GetAll3DCoordinates(x, y, z);
        Assert.Equal(new double[] { 1, 5, 5, 1, 1 }, x);
        Assert.Equal(new double[] { 6, 6, 2, 2, 2 }, y);
        Assert.Equal(new double[] { 0, 0, 0, 0, 7 }, z);
        feature.Dimension = FMEODimension.Two;
        Assert.Equal(0, feature.GetZCoordinate(4));
        Assert.Equal(5, feature.GetXCoordinate(1));
        Assert.Equal(6, feature.GetYCoordinate(1));
        Assert.Throws<FMEOException>(() => feature.GetXCoordinate(5));

        feature.ResetCoordinates();
        Assert.Equal(0, feature.NumberCoordinates);
        Assert.Equal(FMEOGeometry.Polygon, feature.GeometryType);
        feature.Add3DCoordinates(2, new double[] { 0, 1 }, new double[] { 0, 1 }, new double[] { 2, 3 });
        Assert.Equal(FMEODimension.Three, feature.Dimension);
        feature.ResetFeature();
        Assert.Equal(FMEOGeometry.Undefined, feature.GeometryType);
        Assert.Equal(0, feature.NumberCoordinates);
      }
    }

    [Fact]
    public void TransformsMoveTheCoordinates()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      using (IFMEOFeature feature = session.CreateFeature())
      {
        feature.Add2DCoordinates(2, new double[] { 1, 3 }, new double[] { 0, 2 });
        Assert.Equal(new double[] { 1, 3, 0, 2 }, feature.BoundingBox());
        feature.Rotate2D(1, 0, 90);
        Assert.Equal(1, feature.GetXCoordinate(0), 9);
        Assert.Equal(0, feature.GetYCoordinate(0), 9);
        Assert.Equal(-1, feature.GetXCoordinate(1), 9);
        Assert.Equal(2, feature.GetYCoordinate(1), 9);
        feature.Scale(2, 3, 4);
        feature.Offset(10, 20, 30);
        Assert.Equal(FMEODimension.Two, feature.Dimension);
        Assert.Equal(new double[] { 8, 12, 20, 26 }, Round(feature.BoundingBox()));
        feature.MatrixTransform(0, 1, 1, 0);
        Assert.Equal(new double[] { 20, 26, 8, 12 }, Round(feature.BoundingBox()));
        feature.Dimension = FMEODimension.Three;
        feature.Offset(0, 0, 5);
        feature.MatrixTransform3D(1, 0, 0, 0, 1, 0, 0, 0, 2);
        Assert.Equal(new double[] { 20, 26, 8, 12, 10, 10 }, Round(feature.BoundingCube()));
        feature.ResetCoordinates();
        Assert.Throws<FMEOException>(() => feature.BoundingBox());
      }
    }

    private static double[] Round(double[] values)
    {
      return Array.ConvertAll(values, v => Math.Round(v, 9));
    }
  }
}
