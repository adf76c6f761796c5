using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class GeometryTests
  {
    [Fact]
    public void PointsAndLinesFromCoordinatesReadBack()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        using (IFMEOPoint point = tools.CreatePointXYZ(1, 2, 3))
        using (IFMEOLine line = tools.CreateLineXY(3, new double[] { 0, 10, 10 }, new double[] { 0, 0, 5 }))
        {
          Assert.Equal(new[] { 1.0, 2, 3 }, new[] { point.X, point.Y, point.Z });
          Assert.True(point.Is3D());
          Assert.Equal(FMEOGeometryClass.IFMEOPoint, point.GeometryClass);
          Assert.Equal(FMEOGeometry.Point, point.ClassicType);

          line.AppendPointXY(0, 5);
          Assert.Equal(4, line.NoOfPoints);
          Assert.False(line.Is3D());
          Assert.Equal(FMEOGeometryClass.IFMEOLine, line.GeometryClass);
          Assert.Equal(FMEOGeometry.Line, line.ClassicType);
          double[] x = new double[4], y = new double[4];
          line.GetPointsXY(x, y);
          Assert.Equal(new[] { 0.0, 10, 10, 0 }, x);
          Assert.Equal(new[] { 0.0, 0, 5, 5 }, y);
          Assert.False(line.IsClosed2D());
          using (IFMEOLine closed = (IFMEOLine)tools.CloseCurve(line))
            Assert.True(closed.IsClosed2D());

          using (IFMEOPoint removed = line.RemovePointAt(1))
            Assert.Equal(10, removed.X);
          line.SetPointAtXY(0, -1, -1);
          FMEOCoord2D first = new FMEOCoord2D();
          line.GetPointAt2D(0, first);
          Assert.Equal(new[] { -1.0, -1 }, new[] { first.X, first.Y });
          line.AppendPoint(point);
          Assert.True(line.Is3D());
          FMEOCoord3D last = new FMEOCoord3D();
          line.GetPointAt3D(3, last);
          Assert.Equal(3, last.Z);
        }
      }
    }

    [Fact]
    public void NamesAndMeasuresFollowTheVertices()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        using (IFMEOLine line = tools.CreateLineXY(3, new double[] { 0, 3, 3 }, new double[] { 0, 0, 4 }))
        using (IFMEOPoint vertex = tools.CreatePoint())
        {
          Assert.False(line.HasName());
          line.SetName("road", "utf-8");
          Assert.Equal("road", line.GetName("utf-8"));
          Assert.Equal("utf-8", line.GetNameEncoding());
          using (IFMEOPoint named = tools.CreatePoint())
          {
            named.CopyNameFromGeometry(line);
            Assert.Equal("road", named.GetName(null));
          }
          line.DeleteName();
          Assert.False(line.HasName());

          Assert.False(line.HasMeasures());
          line.SetNamedMeasure("km", new double[] { 0, 3, 7 });
          line.SetDefaultMeasure(new double[] { 1, 2, 3 });
          StringCollection names = new StringCollection();
          line.GetMeasureNames(names);
          Assert.Equal(new[] { "km" }, SessionTests.Strings(names));
          Assert.True(line.DefaultMeasureExists());
          line.GetPointAt(2, vertex);
          Assert.Equal(7, vertex.GetNamedMeasureValue("km"));
          Assert.Equal(3, vertex.GetDefaultMeasureValue());

          line.Reverse();
          double[] km = new double[3];
          line.GetNamedMeasureValues("km", km);
          Assert.Equal(new double[] { 7, 3, 0 }, km);
          line.Snip(FMEOSnipMeasureType.SnipDistance, false, 2, 5.5);
          line.GetNamedMeasureValues("km", km);
          Assert.Equal(new double[] { 5, 3, 1.5 }, km);
          line.GetPointAt(2, vertex);
          Assert.Equal(new[] { 1.5, 0 }, new[] { vertex.X, vertex.Y });
          line.RemoveNamedMeasure("km");
          line.RemoveDefaultMeasure();
          Assert.False(line.HasMeasures());
        }
      }
    }

    [Fact]
    public void AttributesPassBetweenGeometriesAndFeatures()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        using (IFMEOFeature feature = session.CreateFeature())
        using (IFMEOPoint source = tools.CreatePointXY(1, 2))
        using (IFMEOPoint target = tools.CreatePointXY(3, 4))
        {
          source.SetAttributeLong("count", 42);
          source.SetAttributeString("label", "7.5");
          source.SetAttributeBoolean("flag", true);
          source.SetAttributeEncoded("title", "caf\u00e9", "utf-8");
          source.SetAttributeNullWithType("empty", FMEOAttributeType.Int32);
          Assert.Equal(42, source.GetAttributeInt("count"));
          Assert.Equal(7.5, source.GetAttributeDouble("label"));
          Assert.True(source.GetAttributeBoolean("flag"));
          Assert.Equal("caf\u00e9", source.GetAttributeEncoded("title", "utf-8"));
          Assert.Equal("utf-8", source.GetAttributeEncoding("title"));
          Assert.Equal(FMEOAttributeType.Boolean, source.GetAttributeType("flag"));
          bool isNull = false, isMissing = false;
          FMEOAttributeType type = FMEOAttributeType.Undefined;
          source.GetAttributeNullMissingAndType("empty", ref isNull, ref isMissing, ref type);
          Assert.True(isNull && !isMissing && type == FMEOAttributeType.Int32);
          source.GetAttributeNullMissingAndType("nothing", ref isNull, ref isMissing, ref type);
          Assert.True(isMissing && !isNull);
          Assert.Throws<FMEOException>(() => source.GetAttributeInt("title"));

          // Into the feature under a prefix, then back into another geometry without overwriting.
          source.CopyAttributesToFeature(feature, true, "^(count|label)$", "src_");
          target.SetAttributeString("src_count", "kept");
          target.CopyAttributesFromFeature(feature, false, null, null);
          Assert.Equal("kept", target.GetAttributeString("src_count"));
          Assert.Equal("7.5", target.GetAttributeString("src_label"));
          target.CopyAttributeListFromFeature(feature, true, new StringCollection { "src_count" }, "again_");
          Assert.Equal(42, target.GetAttributeUnsignedShort("again_src_count"));
          target.CopyAttributesFromGeometry(source, true, "flag", "");
          target.RemoveAttributes("^src_");
          StringCollection names = new StringCollection();
          target.GetAttributeNames(names);
          Assert.Equal(new[] { "again_src_count", "flag" }, SessionTests.Strings(names));
          Assert.True(target.GetAttribute("flag"));
          Assert.False(target.GetAttribute("src_label"));

          // The feature takes the geometry, hands out a view of it, and gives it back.
          feature.SetGeometry(target);
          IFMEOPoint view = (IFMEOPoint)feature.GetGeometry();
          Assert.Equal(3, view.X);
          using (IFMEOGeometry removed = feature.RemoveGeometry())
          {
            Assert.True(removed.GetAttributeBoolean("flag"));
            Assert.Equal(FMEOGeometryClass.IFMEONull, feature.GetGeometry().GeometryClass);
          }
        }
      }
    }

    [Fact]
    public void TransformsAndBounds()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        using (IFMEOLine line = tools.CreateLineXY(2, new double[] { 0, 4 }, new double[] { 0, 2 }))
        using (IFMEOPoint min = tools.CreatePoint())
        using (IFMEOPoint max = tools.CreatePoint())
        using (IFMEOPoint by = tools.CreatePointXYZ(10, 20, 5))
        using (IFMEOPoint origin = tools.CreatePointXY(0, 0))
        {
          line.Bounds(min, max);
          Assert.Equal(new[] { 0.0, 0, 4, 2 }, new[] { min.X, min.Y, max.X, max.Y });
          line.Scale(2, 3, 1);
          line.Offset(by);
          Assert.False(line.Is3D());
          Assert.Equal(new[] { 10.0, 18, 20, 26 }, line.BoundingBox());
          line.Rotate2D(origin, 90);
          double[] box = line.BoundingBox();
          Assert.Equal(new[] { -26.0, -20, 10, 18 }, Array.ConvertAll(box, v => Math.Round(v, 9)));

          line.Force3D(7);
          Assert.True(line.Is3D());
          Assert.Equal(new[] { 7.0, 7 }, new[] { line.BoundingCube()[4], line.BoundingCube()[5] });
          // The tools transform copies; the line itself stays.
          using (IFMEOGeometry moved = tools.MatrixTransform(line, 1, 0, 0, 100, 0, 1, 0, 0, 0, 0, 2, 1))
          using (IFMEOGeometry flat = tools.Force2D(moved))
          {
            Assert.Equal(new[] { 74.0, 80, 10, 18, 15, 15 }, Array.ConvertAll(moved.BoundingCube(), v => Math.Round(v, 9)));
            Assert.False(flat.Is3D());
            Assert.True(line.Is3D());
          }
          using (IFMEOPoint shifted = (IFMEOPoint)tools.Offset(origin, by))
            Assert.Equal(new[] { 10.0, 20, 0 }, new[] { shifted.X, shifted.Y, shifted.Z });
        }
      }
    }
  }
}
