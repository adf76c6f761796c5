/*
 * Exercises the geometry objects made by a session's GeometryTools. It builds points, lines, arcs,
 * paths, oriented arcs and clothoids, then reads back their vertices, names, measures and
 * attributes. It also transforms them and moves attributes and geometry between geometries and
 * features. Each test opens a session and takes the tools from it, and disposes the geometries it
 * owns with using blocks; parts appended to a path stay in the path after their wrappers are
 * disposed. The nested Visitor records visitor calls by method name so that the visit order can be
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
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
          // The point reads back through X, Y and Z. The line starts as (0,0), (10,0), (10,5) and
          // gains (0,5), staying 2D.
          Assert.Equal(new[] { 1.0, 2, 3 }, new[] { point.X, point.Y, point.Z });
          Assert.True(point.Is3D());
          Assert.Equal(FMEOGeometry.Point, point.ClassicType);

          line.AppendPointXY(0, 5);
          Assert.Equal(4, line.NoOfPoints);
          Assert.False(line.Is3D());
          Assert.Equal(FMEOGeometry.Line, line.ClassicType);
          double[] x = new double[4], y = new double[4];
          line.GetPointsXY(x, y);
          Assert.Equal(new[] { 0.0, 10, 10, 0 }, x);
          Assert.Equal(new[] { 0.0, 0, 5, 5 }, y);
          // CloseCurve returns a closed copy, and the line it came from stays open.
          using (IFMEOCurve closed = tools.CloseCurve(line))
            Assert.True(closed.IsClosed2D() && !line.IsClosed2D());

          using (IFMEOPoint removed = line.RemovePointAt(1))
            Assert.Equal(10, removed.X);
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
          // The name was set with utf-8, and after copying it reads back with a null encoding.
          vertex.CopyNameFromGeometry(line);
          Assert.Equal("road", vertex.GetName(null));
          line.DeleteName();
          Assert.False(line.HasName());

          Assert.False(line.HasMeasures());
          // Measures hold one value per vertex: km runs 0,3,7 over (0,0), (3,0), (3,4), and the
          // default measure runs 1,2,3.
          line.SetNamedMeasure("km", new double[] { 0, 3, 7 });
          line.SetDefaultMeasure(new double[] { 1, 2, 3 });
          StringCollection names = new StringCollection();
          line.GetMeasureNames(names);
          Assert.Equal(new[] { "km" }, SessionTests.Strings(names));
          Assert.True(line.DefaultMeasureExists());
          line.GetPointAt(2, vertex);
          Assert.Equal(7, vertex.GetNamedMeasureValue("km"));
          Assert.Equal(3, vertex.GetDefaultMeasureValue());

          // Reverse turns both the vertices and the measures, so km reads 7,3,0 over (3,4), (3,0),
          // (0,0).
          line.Reverse();
          double[] km = new double[3];
          line.GetNamedMeasureValues("km", km);
          Assert.Equal(new double[] { 7, 3, 0 }, km);
          // Snips from distance 2 to 5.5 along the line, which is 7 long. At 2 the point is (3,2),
          // halfway from km 7 to 3, giving 5. Vertex (3,0) keeps 3. At 5.5 the point is (1.5,0),
          // 1.5 along the 3-unit leg from km 3 to 0, giving 1.5.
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
          // Getters convert: the string "7.5" reads as a double, while the encoded title cannot be
          // read as an int and throws.
          Assert.Equal(42, source.GetAttributeInt("count"));
          Assert.Equal(7.5, source.GetAttributeDouble("label"));
          Assert.True(source.GetAttributeBoolean("flag"));
          Assert.Equal("caf\u00e9", source.GetAttributeEncoded("title", "utf-8"));
          Assert.Equal("utf-8", source.GetAttributeEncoding("title"));
          bool isNull = false, isMissing = false;
          FMEOAttributeType type = FMEOAttributeType.Undefined;
          source.GetAttributeNullMissingAndType("empty", ref isNull, ref isMissing, ref type);
          Assert.True(isNull && !isMissing && type == FMEOAttributeType.Int32);
          source.GetAttributeNullMissingAndType("nothing", ref isNull, ref isMissing, ref type);
          Assert.True(isMissing && !isNull);
          Assert.Throws<FMEOException>(() => source.GetAttributeInt("title"));

          // Into the feature under a prefix, then back into another geometry without overwriting.
          source.CopyAttributesToFeature(feature, true, "^(count|label)$", "src_");
          // Only count and label matched the regex on the way into the feature, as src_count and
          // src_label. Target already has src_count, and false means existing names are kept, so
          // it stays "kept" while src_label arrives.
          target.SetAttributeString("src_count", "kept");
          target.CopyAttributesFromFeature(feature, false, null, null);
          Assert.Equal("kept", target.GetAttributeString("src_count"));
          Assert.Equal("7.5", target.GetAttributeString("src_label"));
          // Copies only the listed name, under a further prefix; the 42 stored as a long reads
          // back as an unsigned short.
          target.CopyAttributeListFromFeature(feature, true, new StringCollection { "src_count" }, "again_");
          Assert.Equal(42, target.GetAttributeUnsignedShort("again_src_count"));
          target.CopyAttributesFromGeometry(source, true, "flag", "");
          // The regex removes both src_ names, leaving the prefixed copy and flag. GetAttribute
          // reports whether a name exists.
          target.RemoveAttributes("^src_");
          StringCollection names = new StringCollection();
          target.GetAttributeNames(names);
          Assert.Equal(new[] { "again_src_count", "flag" }, SessionTests.Strings(names));
          Assert.True(target.GetAttribute("flag"));
          Assert.False(target.GetAttribute("src_label"));

          // The feature takes the geometry, hands out a view of it, and gives it back.
          feature.SetGeometry(target);
          // The geometry read back is the point that was set, with X 3.
          IFMEOPoint view = (IFMEOPoint)feature.GetGeometry();
          Assert.Equal(3, view.X);
          using (IFMEOGeometry removed = feature.RemoveGeometry())
          {
            Assert.True(removed.GetAttributeBoolean("flag"));
            // With the geometry removed, the feature reports a geometry of class IFMEONull.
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
          // Bounds fills the two points with the min (0,0) and the max (4,2).
          line.Bounds(min, max);
          Assert.Equal(new[] { 0.0, 0, 4, 2 }, new[] { min.X, min.Y, max.X, max.Y });
          line.Scale(2, 3, 1);
          line.Offset(by);
          Assert.False(line.Is3D());
          Assert.Equal(new[] { 10.0, 18, 20, 26 }, line.BoundingBox());
          // This Rotate2D takes radians. A quarter turn maps (x,y) to (-y,x), so (10,20) goes to
          // (-20,10) and (18,26) to (-26,18).
          line.Rotate2D(origin, Math.PI / 2);
          double[] box = line.BoundingBox();
          Assert.Equal(new[] { -26.0, -20, 10, 18 }, Array.ConvertAll(box, v => Math.Round(v, 9)));

          // Force3D sets z to 7, so min z and max z in BoundingCube are both 7.
          line.Force3D(7);
          Assert.True(line.Is3D());
          Assert.Equal(new[] { 7.0, 7 }, new[] { line.BoundingCube()[4], line.BoundingCube()[5] });
          // The tools transform copies; the line itself stays.
          using (IFMEOGeometry moved = tools.MatrixTransform(line, 1, 0, 0, 100, 0, 1, 0, 0, 0, 0, 2, 1))
          using (IFMEOGeometry flat = tools.Force2D(moved))
          {
            // The 12 values act row by row as a 3×4 matrix giving x + 100, y and 2z + 1, so x
            // spans 74..80 and z becomes 15. Force2D of the moved copy drops z.
            Assert.Equal(new[] { 74.0, 80, 10, 18, 15, 15 }, Array.ConvertAll(moved.BoundingCube(), v => Math.Round(v, 9)));
            Assert.False(flat.Is3D());
            Assert.True(line.Is3D());
          }
        }
      }
    }

    [Fact]
    public void PathOfLineAndArcWalksItsSegments()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        using (IFMEOPath path = tools.CreatePath())
        using (IFMEOPoint end = tools.CreatePoint())
        {
          IFMEOLine line = tools.CreateLineXY(2, new double[] { 0, 10 }, new double[] { 0, 0 });
          // The arc through (10,0), (15,5) and (20,0) has centre (15,0) and radius 5, and it
          // starts where the line ends.
          IFMEOArc arc = tools.CreateArcBy3Points(tools.CreatePointXY(10, 0), tools.CreatePointXY(15, 5), tools.CreatePointXY(20, 0));
          path.AppendPart(line);
          path.AppendPart(arc);
          // The path owns its parts now: disposing their wrappers leaves them in the path.
          line.Dispose();
          arc.Dispose();
          Assert.Equal(2, path.NoOfParts);
          // The path's end point is the arc's end, (20,0).
          path.GetEndPoint(end);
          Assert.Equal(new[] { 20.0, 0 }, new[] { Math.Round(end.X, 9), Math.Round(end.Y, 9) });

          List<FMEOGeometryClass> kinds = new List<FMEOGeometryClass>();
          // The segment iterator visits the parts in order: the line, then the arc.
          using (IFMEOSegmentIterator parts = path.GetIterator())
            while (parts.Next())
              kinds.Add(parts.GetPart().GeometryClass);
          Assert.Equal(new[] { FMEOGeometryClass.IFMEOLine, FMEOGeometryClass.IFMEOArc }, kinds);
          IFMEOArc part = (IFMEOArc)path.GetPartAt(1);
          // Going over the top from (10,0) to (20,0) is clockwise.
          Assert.True(part.IsCW());
          Assert.Equal(5, part.PrimaryRadius, 9);

          // ExtendToPointXY adds a third part, a line from (20,0) to (20,-5).
          path.ExtendToPointXY(20, -5);
          Assert.Equal(3, path.NoOfParts);
          // The expected point count is written part by part: 2 for the line, 36 for the arc and 1
          // for the end of the extension.
          using (IFMEOLine stroked = tools.ConvertToLine(path))
            Assert.Equal(2 + 36 + 1, stroked.NoOfPoints);
          // RemoveEndPart returns the extension line, bringing the path back to two parts.
          using (IFMEOSegment removed = path.RemoveEndPart())
            Assert.Equal(FMEOGeometryClass.IFMEOLine, removed.GeometryClass);
          Assert.Equal(2, path.NoOfParts);
        }
      }
    }

    [Fact]
    public void ArcFormsAndStroking()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOPoint center = tools.CreatePointXY(0, 0), start = tools.CreatePointXY(2, 0), end = tools.CreatePointXY(0, 2);
        // All three arcs are a quarter circle of radius 2 about the origin, from (2,0) to (0,2).
        using (IFMEOArc arc = tools.CreateArcByCenterPoint(center, 0, 2, 2, 0, 90))
        using (IFMEOArc byBulge = tools.CreateArcByBulge(start, end, Math.Tan(Math.PI / 8)))
        using (IFMEOArc byRadius = tools.CreateArcByRadius(start, end, 2, true))
        using (IFMEOPoint mid = tools.CreatePoint())
        {
          // The bulge is the tangent of a quarter of the 90-degree sweep, tan(π/8).
          Assert.Equal(Math.Tan(Math.PI / 8), arc.Bulge, 12);
          // start and end are reused as outputs here, after the arcs built from them already
          // exist. The middle point sits at 45 degrees, so x = 2·cos 45° = √2.
          arc.GetPropertiesAs3Points(start, mid, end);
          Assert.Equal(Math.Sqrt(2), mid.X, 12);
          // Both the bulge form and the radius form between (2,0) and (0,2) rebuild the same arc:
          // centre x 0, radius 2 and sweep 90.
          foreach (IFMEOArc other in new[] { byBulge, byRadius })
            Assert.Equal(new[] { 0.0, 2, 90 }, new[] { Math.Round(other.CenterPoint.X, 9), Math.Round(other.PrimaryRadius, 9), Math.Round(other.SweepAngle, 9) });

          // The measure runs 0 to 90 over the arc. Stroked into 19 points, every point lies at
          // radius 2, and the middle one, index 9, carries 45.
          arc.SetNamedMeasure("m", 0, 90);
          using (IFMEOLine line = arc.GetAsLine())
          {
            Assert.Equal(19, line.NoOfPoints);
            double[] x = new double[19], y = new double[19], m = new double[19];
            line.GetPointsXY(x, y);
            for (int i = 0; i < 19; i++)
              Assert.Equal(2, Math.Sqrt(x[i] * x[i] + y[i] * y[i]), 12);
            line.GetNamedMeasureValues("m", m);
            Assert.Equal(45, m[9], 12);
          }
          // Bisecting splits the sweep in two, so the second half starts at 45 degrees.
          using (IFMEOPath halves = arc.BisectArc())
            Assert.Equal(45, ((IFMEOArc)halves.GetPartAt(1)).StartAngle, 9);

          // A secondary radius of 1 makes the arc elliptical, and converting it to the bulge form
          // is then refused.
          arc.SetSecondaryRadius(1);
          Assert.False(arc.IsCircular());
          Assert.Throws<FMEOException>(() => arc.ConvertToArcByBulge());
          // An ellipse under a rotation keeps its radii; the rotation turns its axis.
          using (IFMEOArc turned = (IFMEOArc)tools.Rotate2D(arc, center, Math.PI / 6))
            Assert.Equal(new[] { 30.0, 2, 1 }, new[] { Math.Round(turned.Rotation, 9), Math.Round(turned.PrimaryRadius, 9), Math.Round(turned.SecondaryRadius, 9) });
        }
      }
    }

    [Fact]
    public void OrientedArcsAndClothoidsArePlacedByTheirMatrix()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A 3×3 affine matrix that moves x by 1000.
        double[,] shift = { { 1, 0, 1000 }, { 0, 1, 0 }, { 0, 0, 1 } };
        using (IFMEOArc local = tools.CreateArcByCenterPoint(tools.CreatePointXY(0, 0), 0, 1, 1, 0, 90))
        using (IFMEOOrientedArc oriented = tools.Create2DArcWithMatrix(local, new FMEOCoord2D(1001, 0), new FMEOCoord2D(1000, 1), shift))
        using (IFMEOPath path = tools.CreatePath())
        {
          Assert.True(oriented.HasTransformationMatrix());
          // The matrix comes back in 3×4 form, with the x translation in column 3.
          Assert.Equal(1000, oriented.TransformationMatrix[0, 3]);
          Assert.Equal(1000, oriented.BoundingBox()[0], 9);
          // Removing the matrix bakes the shift into the local arc, whose centre moves from 0 to
          // 1000.
          oriented.RemoveTransformationMatrix();
          Assert.Equal(1000, oriented.GetArcInLocalCoordinates().CenterPoint.X, 9);

          // A clothoid whose curvature grows from 0 to 0.1 over 10 units, placed 100 units east.
          double[,] east = { { 1, 0, 0, 100 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } };
          // Its class is compared with the raw enum value 42.
          IFMEOClothoid clothoid = tools.CreateClothoid(tools.CreatePointXY(100, 0), tools.CreatePointXY(109.8, 1.6), east, new FMEOCoord3D(0, 0, 0), 0, 0, 0, 0.1, 10);
          Assert.Equal((FMEOGeometryClass)42, clothoid.GeometryClass);
          // With curvature 0.01·s, the heading at length s is s²/200. The loop integrates cos and
          // sin of that heading from 0 to 5 with the midpoint rule in 10000 steps, giving the
          // local point halfway along.
          double x = 0, y = 0, h = 5.0 / 10000;
          for (int i = 0; i < 10000; i++)
          {
            double s = (i + 0.5) * h;
            x += h * Math.Cos(s * s / 200);
            y += h * Math.Sin(s * s / 200);
          }
          using (IFMEOLine stroked = clothoid.GetAsLine())
          using (IFMEOPoint half = tools.CreatePoint())
          {
            // Point 32 of the stroked line is expected at that halfway point, shifted 100 east, to
            // 4 decimals.
            stroked.GetPointAt(32, half);
            Assert.Equal(100 + x, half.X, 4);
            Assert.Equal(y, half.Y, 4);
          }
          // After the matrix is removed, the local start is the placed start, with x 100.
          clothoid.RemoveTransformationMatrix();
          Assert.Equal(100, clothoid.LocalStartCoordXY.X);
          // Once appended, the clothoid belongs to the path, so its wrapper is disposed and the
          // part still reads back.
          path.AppendPart(clothoid);
          clothoid.Dispose();
          Assert.Equal((FMEOGeometryClass)42, path.GetPartAt(0).GeometryClass);
        }
      }
    }

    [Fact]
    public void VisitorsSeeEachKind()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOArc arc = tools.CreateArcByCenterPoint(tools.CreatePointXY(0, 0), 0, 1, 1, 0, 90);
        IFMEOPath path = tools.CreatePath();
        IFMEOGeometry[] kinds =
        {
          tools.CreatePointXY(0, 0), tools.CreateLine(), arc, path, tools.Create2DArcWithMatrix(arc, new FMEOCoord2D(1, 0), new FMEOCoord2D(0, 1), null),
          tools.CreateClothoid(tools.CreatePointXY(0, 0), tools.CreatePointXY(1, 0), null, new FMEOCoord3D(0, 0, 0), 0, 0, 0, 0, 1)
        };
        Visitor seen;
        // The recorder collects one kind per visit call, so the six geometries, visited in order,
        // give six kind names.
        IFMEOGeometryVisitor visitor = Visitor.Of(1, out seen);
        foreach (IFMEOGeometry g in kinds)
          g.AcceptGeometryVisitor(visitor);
        Assert.Equal(new[] { "Point", "Line", "Arc", "Path", "OrientedArc", "Clothoid" }, seen.Seen);
        // A visitor that reports version 2 is refused by an arc that expects version 1.
        FMEOException wrong = Assert.Throws<FMEOException>(() => arc.AcceptGeometryVisitor(Visitor.Of(2, out seen)));
        Assert.Contains("Version 1 expected. Version 2 received", wrong.FmeErrorMessage);
      }
    }

    [Fact]
    public void NullGeometryAndIndexPastTheEndFail()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A null geometry argument throws, with a message that names the method.
        FMEOException nullArgument = Assert.Throws<FMEOException>(() => tools.CreateLineCopy(null));
        Assert.Equal("Object input parameter has not been set in method CreateLineCopy()", nullArgument.FmeErrorMessage);
        using (IFMEOLine line = tools.CreateLineXY(2, new double[] { 0, 1 }, new double[] { 0, 1 }))
        using (IFMEOPoint point = tools.CreatePoint())
        {
          Assert.Throws<FMEOException>(() => line.AppendPoint(null));
          // Index 2 is one past the end of a two-point line, and the message gives both the index
          // and the point count.
          FMEOException past = Assert.Throws<FMEOException>(() => line.GetPointAt(2, point));
          Assert.Equal("Index 2 is past the end of the line (2 points)", past.FmeErrorMessage);
          Assert.Throws<FMEOException>(() => line.SetPointAtXY(5, 0, 0));
        }
      }
    }

    /// <summary>
    /// A geometry visitor that records the kind each visit names.
    /// </summary>
    public class Visitor : DispatchProxy
    {
      /// <summary>
      /// Returned for the get_Version call, which the geometry checks against the version it
      /// expects.
      /// </summary>
      public int Version = 1;
      /// <summary>
      /// Kind names in call order, each being the method name with its "Visit" prefix cut off.
      /// </summary>
      public readonly List<string> Seen = new List<string>();

      /// <summary>
      /// DispatchProxy.Create makes an object that implements the interface and is itself a
      /// Visitor, so the cast through object reaches the recorder behind it. The version is set
      /// before the visitor is handed out.
      /// </summary>
      public static IFMEOGeometryVisitor Of(int version, out Visitor recorder)
      {
        IFMEOGeometryVisitor visitor = Create<IFMEOGeometryVisitor, Visitor>();
        recorder = (Visitor)(object)visitor;
        recorder.Version = version;
        return visitor;
      }

      protected override object Invoke(MethodInfo method, object[] args)
      {
        // The Version getter reaches Invoke as get_Version. Every other call is taken as a visit
        // and answered with true.
        if (method.Name == "get_Version")
          return Version;
        Seen.Add(method.Name.Substring("Visit".Length));
        return true;
      }
    }
  }
}
