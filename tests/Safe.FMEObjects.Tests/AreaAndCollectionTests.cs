/*
 * Exercises area and collection geometry through an FMEObjects session. Each test opens a session
 * in a using block, takes its geometry tools and builds shapes from the two helpers below, then
 * checks areas, orientation, part counts and transforms against numbers worked out by hand. Every
 * geometry is made through those tools, and the session is the only state a test holds. The tests
 * also pin down which calls throw FMEOException: indexes past the end, an unclosed ring, a wrong
 * part kind, a matrix of the wrong size, a join that can't connect, and XML that is rejected.
 */
using System;
using System.Collections.Generic;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class AreaAndCollectionTests
  {
    /// <summary>
    /// Five vertices that return to the start and run counterclockwise from the lower-left corner.
    /// For example, (0, 0, 10) gives (0,0), (10,0), (10,10), (0,10), (0,0), with an area of 100.
    /// </summary>
    private static IFMEOLine Square(IFMEOGeometryTools tools, double x, double y, double size)
    {
      return tools.CreateLineXY(5, new[] { x, x + size, x + size, x, x }, new[] { y, y, y + size, y + size, y });
    }

    private static IFMEOPoint Point(IFMEOGeometryTools tools, double x, double y)
    {
      return tools.CreatePointXY(x, y);
    }

    [Fact]
    public void PolygonAndDonutFromLinesKnowTheirAreaAndOrientation()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOPolygon polygon = tools.CreatePolygonByCurve(Square(tools, 0, 0, 10));
        // 10 × 10 = 100. The square runs counterclockwise, which the test expects to satisfy the
        // right-hand rule.
        Assert.Equal(100, polygon.GetArea(), 9);
        Assert.True(polygon.IsOriented(FMEOOrientationRule.RightHandRule));
        polygon.Orient(FMEOOrientationRule.LeftHandRule);
        Assert.True(polygon.IsOriented(FMEOOrientationRule.LeftHandRule));
        Assert.True(polygon.IsConvex());
        Assert.True(polygon.IsPlanar(0.001));
        // Every vertex lies at z 0, and the test expects D to come out 0 for that plane.
        Assert.Equal(0, polygon.CalculateD(0.001, null), 9);

        IFMEODonut donut = tools.CreateDonutByCurve(Square(tools, 0, 0, 10));
        donut.AddInnerBoundaryAsCurve(Square(tools, 2, 2, 2));
        // The 100 of the outer square minus the 2 × 2 hole at (2, 2) gives 100 − 4 = 96.
        Assert.Equal(96, donut.GetArea(), 9);
        // Both rings are drawn counterclockwise, and the test expects the donut as built to fail
        // the right-hand check until Orient runs.
        Assert.False(donut.IsOriented(FMEOOrientationRule.RightHandRule));
        donut.Orient(FMEOOrientationRule.RightHandRule);
        Assert.True(donut.IsOriented(FMEOOrientationRule.RightHandRule));
        Assert.False(donut.IsConvex());
        Assert.Equal(1, donut.NoOfInnerBoundaries);
        Assert.Equal(4, donut.GetInnerBoundaryAsSimpleAreaAt(0).GetArea(), 9);

        // The iterator walks the inner boundaries only. The single hole comes back as a polygon,
        // and then Next gives false.
        IFMEOSimpleAreaIterator holes = donut.GetIterator();
        Assert.True(holes.Next());
        Assert.Equal(FMEOGeometryClass.IFMEOPolygon, holes.GetPart().GeometryClass);
        Assert.False(holes.Next());

        donut.Offset(Point(tools, 100, 0));
        double[] box = donut.BoundingBox();
        // Offsetting by the point (100, 0) moves the square's left edge from x 0 to x 100, which
        // the test reads at index 0.
        Assert.Equal(100, box[0], 9);
        // The only hole is at index 0, so index 1 is past the end.
        Assert.Throws<FMEOException>(() => donut.GetInnerBoundaryAsCurveAt(1));
        // The line (0,0), (1,0), (1,1) never returns to its start, so it can't bound a polygon.
        Assert.Throws<FMEOException>(() => tools.CreatePolygonByCurve(tools.CreateLineXY(3, new double[] { 0, 1, 1 }, new double[] { 0, 0, 1 })));

        // Arcs whose computed ends meet close a curve: a full circle, two half circles, a round hole.
        IFMEOArc circle = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 1, 1, 0, 360);
        Assert.True(circle.IsClosed2D());
        // A stroked unit circle encloses a little less than π, so the lower bound of 3.13 leaves
        // room for the chords.
        Assert.InRange(tools.CreatePolygonByCurve(circle).GetArea(), 3.13, Math.PI);
        IFMEOFace disc = tools.CreateFaceByArea(tools.CreatePolygonByCurve(circle), FMEOCloseCurve3D.Extend_Mode);
        // The face's first wireframe part has as many vertices as ConvertToLine gives for the
        // circle, so both stroke the arc the same way.
        Assert.Equal(tools.ConvertToLine(circle).NoOfPoints, ((IFMEOLine)disc.AsWireframe.GetPartAt(0)).NoOfPoints);
        IFMEOPath halves = tools.CreatePath();
        halves.AppendPart(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 1, 1, 0, 180));
        // The second arc starts at 180 and sweeps another 180, ending where the first one began.
        halves.AppendPart(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 1, 1, 180, 180));
        Assert.InRange(tools.CreatePolygonByCurve(halves).GetArea(), 3.13, Math.PI);
        IFMEODonut ring = tools.CreateDonutByCurve(Square(tools, 0, 0, 10));
        ring.AddInnerBoundaryAsCurve(tools.CreateArcByCenterPoint(Point(tools, 5, 5), 0, 1, 1, 0, 360));
        // An exact unit hole would leave 100 − π ≈ 96.858. A stroked hole of at least 3.13 leaves
        // at most 96.87.
        Assert.InRange(ring.GetArea(), 100 - Math.PI, 96.87);
      }
    }

    [Fact]
    public void EllipseFromACentre()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOEllipse ellipse = tools.CreateEllipseByCenterPoint(Point(tools, 1, 2), 3, 2, 30, FMEOOrientationRule.RightHandRule);
        // Radii 3 and 2 give π · 3 · 2 = 6π. The 30 is the rotation, as the check after Scale
        // shows.
        Assert.Equal(6 * Math.PI, ellipse.GetArea(), 9);
        Assert.True(ellipse.IsOriented(FMEOOrientationRule.RightHandRule));
        ellipse.Scale(2, 2, 1);
        // Scaling by 2 in x and y doubles both radii, 3 → 6 and 2 → 4 (the second is read from the
        // boundary arc), and leaves the rotation at 30.
        Assert.Equal(6, ellipse.PrimaryRadius, 9);
        Assert.Equal(30, ellipse.Rotation, 9);
        IFMEOArc arc = ellipse.GetBoundaryAsArc();
        Assert.Equal(4, arc.SecondaryRadius, 9);
        IFMEOLine line = ellipse.GetAsLine();
        Assert.True(line.NoOfPoints > 8);
        // A quarter of the unit circle closed as an ellipse becomes the whole unit circle: class
        // ellipse, area π.
        IFMEOSimpleArea area = tools.CreateSimpleAreaByCurve(tools.CloseArcAsEllipse(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 1, 1, 0, 90)));
        Assert.Equal(FMEOGeometryClass.IFMEOEllipse, area.GeometryClass);
        Assert.Equal(Math.PI, area.GetArea(), 9);
      }
    }

    [Fact]
    public void TextAtAPoint()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOText text = tools.CreateTextByLocation(Point(tools, 5, 5), "hello", 2.5, 45);
        Assert.Equal("hello", text.TextString);
        // Rotate2D takes radians. A turn of π / 2 about the origin takes the rotation from 45 to
        // 135 degrees and moves (5, 5) to (−5, 5).
        text.Rotate2D(Point(tools, 0, 0), Math.PI / 2);
        Assert.Equal(135, text.TextRotation, 9);
        Assert.Equal(-5, text.LocationAsPoint.X, 9);
        // Scaling by 2 with the last flag true doubles the text size from 2.5 to 5 and moves the
        // location from (−5, 5) to (−10, 10).
        text.ScaleXYZT(2, 2, 1, true);
        Assert.Equal(5, text.TextSize, 9);
        IFMEOPoint location = (IFMEOPoint)tools.ExtractTextLocation(text);
        Assert.Equal(10, location.Y, 9);
      }
    }

    [Fact]
    public void AggregateOfMixedPartsWalksWithItsIterator()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOAggregate aggregate = tools.CreateAggregate();
        aggregate.AppendPart(Point(tools, 11, 1));
        aggregate.AppendPart(Square(tools, 0, 0, 1));
        aggregate.AppendPart(tools.CreatePolygonByCurve(Square(tools, 0, 0, 2)));
        // A point, a line and a polygon mix kinds, so the aggregate is not a multi. It still
        // counts three parts.
        Assert.False(aggregate.IsAMulti);
        Assert.Equal(3, tools.GetPartCount(aggregate, true, false, false));

        List<FMEOGeometryClass> classes = new List<FMEOGeometryClass>();
        IFMEOGeometryIterator parts = aggregate.GetIterator();
        while (parts.Next())
          classes.Add(parts.GetPart().GeometryClass);
        // The iterator returns parts in the order they were appended.
        Assert.Equal(new[] { FMEOGeometryClass.IFMEOPoint, FMEOGeometryClass.IFMEOLine, FMEOGeometryClass.IFMEOPolygon }, classes);

        // The instance: local origin (10, 0, 0), then scaled by 2.
        aggregate.SetGeometryDefinitionReference(7);
        aggregate.SetGeometryInstanceLocalOrigin(10, 0, 0);
        aggregate.SetGeometryInstanceMatrix(new double[,] { { 2, 0, 0, 0 }, { 0, 2, 0, 0 }, { 0, 0, 2, 0 }, { 0, 0, 0, 1 } });
        Assert.True(aggregate.HasGeometryInstance(false));
        // Going to local coordinates subtracts the origin and applies the scale of 2: (11 − 10) ×
        // 2 = 2.
        IFMEOPoint local = (IFMEOPoint)aggregate.GetPartAtInLocalCoordinates(0);
        Assert.Equal(2, local.X, 9);
        aggregate.AppendPartInLocalCoordinates(Point(tools, 1, 1));
        // The local point goes back by halving and adding the origin: 10 + 1 / 2 = 10.5. It is the
        // fourth part, at index 3.
        Assert.Equal(10.5, ((IFMEOPoint)aggregate.GetPartAt(3)).X, 9);

        // The four parts sit at indexes 0 to 3.
        Assert.Throws<FMEOException>(() => aggregate.GetPartAt(4));
        // The test expects only a 4 × 4 matrix to be accepted.
        Assert.Throws<FMEOException>(() => aggregate.SetGeometryInstanceMatrix(new double[3, 3]));
      }
    }

    [Fact]
    public void EachMultiKindIsBuiltCopiedMadeFromAnAggregateAndWalked()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOAggregate points = tools.CreateAggregate(), curves = tools.CreateAggregate(), areas = tools.CreateAggregate(), texts = tools.CreateAggregate();
        for (int i = 0; i < 2; i++)
        {
          points.AppendPart(Point(tools, i, 0));
          curves.AppendPart(Square(tools, i, 0, 1));
          areas.AppendPart(tools.CreatePolygonByCurve(Square(tools, i, 0, 1)));
          texts.AppendPart(tools.CreateTextByLocation(Point(tools, i, 0), "t" + i, 1, 0));
        }
        // Two parts of one kind make the point aggregate count as a multi.
        Assert.True(points.IsAMulti);

        IFMEOMultiPoint multiPoint = tools.CreateMultiPointCopy(tools.CreateMultiPointFromAggregate(points));
        multiPoint.AppendPart(Point(tools, 5, 5));
        IFMEOPointIterator pointWalk = multiPoint.GetIterator();
        int count = 0;
        while (pointWalk.Next())
          count++;
        // Two points copied from the aggregate plus the one appended make 3.
        Assert.Equal(3, count);

        IFMEOMultiCurve multiCurve = tools.CreateMultiCurveCopy(tools.CreateMultiCurveFromAggregate(curves));
        IFMEOCurveIterator curveWalk = multiCurve.GetIterator();
        Assert.True(curveWalk.Next());
        Assert.Equal(FMEOGeometryClass.IFMEOLine, curveWalk.GetPart().GeometryClass);

        IFMEOMultiArea multiArea = tools.CreateMultiAreaCopy(tools.CreateMultiAreaFromAggregate(areas));
        // Two unit squares give 1 + 1 = 2.
        Assert.Equal(2, multiArea.GetArea(), 9);
        IFMEOAreaIterator areaWalk = multiArea.GetIterator();
        areaWalk.Next();
        areaWalk.Next();
        Assert.Equal(1, areaWalk.GetPart().GetArea(), 9);
        // The last part is the square from x 1 to x 2. Index 1 of its box is the right edge, 2.
        Assert.Equal(2, ((IFMEOPolygon)multiArea.RemoveLastPart()).BoundingBox()[1], 9);

        IFMEOMultiText multiText = tools.CreateMultiTextCopy(tools.CreateMultiTextFromAggregate(texts));
        multiText.ScaleXYZT(3, 3, 1, true);
        IFMEOTextIterator textWalk = multiText.GetIterator();
        textWalk.Next();
        // Scaling by 3 with the text flag set takes each text's size from 1 to 3.
        Assert.Equal(3, textWalk.GetPart().TextSize, 9);
        Assert.Equal("t1", multiText.GetPartAt(1).TextString);

        // A wrong part kind, and a part index past the end.
        Assert.Throws<FMEOException>(() => tools.CreateMultiAreaFromAggregate(points));
        Assert.Throws<FMEOException>(() => multiCurve.GetPartAt(2));
      }
    }

    [Fact]
    public void MakeDonutsNestsHolesAndIslands()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOMultiArea multiArea = tools.CreateMultiArea();
        multiArea.AppendPart(tools.CreatePolygonByCurve(Square(tools, 4, 4, 2)));
        multiArea.AppendPart(tools.CreatePolygonByCurve(Square(tools, 0, 0, 10)));
        multiArea.AppendPart(tools.CreatePolygonByCurve(Square(tools, 2, 2, 6)));
        // The squares nest: 2 × 2 at (4, 4) sits inside 6 × 6 at (2, 2), which sits inside 10 ×
        // 10. MakeDonuts works in place, turning the middle square into the big one's hole (100 −
        // 36 = 64) and leaving the 2 × 2 square as its own island of area 4.
        tools.MakeDonuts(multiArea);
        Assert.Equal(2, multiArea.NoOfParts);
        IFMEODonut donut = (IFMEODonut)multiArea.GetPartAt(0);
        Assert.Equal(64, donut.GetArea(), 9);
        Assert.Equal(4, multiArea.GetPartAt(1).GetArea(), 9);
        // The test expects three rings when the second flag is set: the outer boundary, the hole
        // and the island.
        Assert.Equal(3, tools.GetPartCount(multiArea, true, true, false));
      }
    }

    [Fact]
    public void XmlOutAndBackIn()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEODonut donut = tools.CreateDonutByCurve(Square(tools, 0, 0, 10));
        donut.AddInnerBoundaryAsSimpleArea(tools.CreateEllipseByCenterPoint(Point(tools, 5, 5), 2, 1, 0, FMEOOrientationRule.LeftHandRule));
        donut.SetAttributeString("kind", "field");
        IFMEOAggregate aggregate = tools.CreateAggregate();
        aggregate.AppendPart(donut);
        aggregate.AppendPart(tools.CreateTextByLocation(Point(tools, 1, 1), "label", 1, 0));

        // Round trip through the XML text form, keeping the aggregate's part order.
        IFMEOAggregate back = (IFMEOAggregate)tools.CreateGeometryFromXML(tools.CreateXMLFromGeometry(aggregate));
        IFMEODonut donutBack = (IFMEODonut)back.GetPartAt(0);
        // The ellipse hole with radii 2 and 1 takes 2π from the 100.
        Assert.Equal(100 - 2 * Math.PI, donutBack.GetArea(), 9);
        // The attribute set on the donut survives the round trip.
        Assert.Equal("field", donutBack.GetAttributeString("kind"));
        Assert.Equal("label", ((IFMEOText)back.GetPartAt(1)).TextString);

        // The tag is never closed.
        Assert.Throws<FMEOException>(() => tools.CreateGeometryFromXML("<root type=\"object\""));
        // The text is well formed, but the test still expects it to be rejected.
        Assert.Throws<FMEOException>(() => tools.CreateGeometryFromXML("<root type=\"object\"><a type=\"number\">1</a></root>"));
      }
    }

    [Fact]
    public void JoinAndRefine()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOLine first = tools.CreateLineXY(2, new double[] { 0, 1 }, new double[] { 0, 0 });
        IFMEOLine second = tools.CreateLineXY(2, new double[] { 1, 1 }, new double[] { 0, 1 });
        // The first line ends at (1, 0), where the second starts, so the join gives a path of two
        // parts.
        IFMEOPath path = (IFMEOPath)tools.Join(first, second, false);
        Assert.Equal(2, path.NoOfParts);
        IFMEOArc quarter = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 1, 1, 0, 90);
        IFMEOLine onward = tools.CreateLineXY(2, new double[] { 0, -1 }, new double[] { 1, 1 });
        // The quarter of the unit circle from 0 to 90 ends at (0, 1), where the onward line
        // starts.
        Assert.Equal(FMEOGeometryClass.IFMEOPath, tools.Join(quarter, onward, false).GeometryClass);
        // The point at (5, 5) touches neither end. With the last flag true the test expects an
        // aggregate, and with false an exception.
        IFMEOGeometry apart = tools.Join(first, Point(tools, 5, 5), true);
        Assert.Equal(FMEOGeometryClass.IFMEOAggregate, apart.GeometryClass);
        Assert.Throws<FMEOException>(() => tools.Join(first, Point(tools, 5, 5), false));

        IFMEOAggregate points = tools.CreateAggregate();
        points.AppendPart(Point(tools, 0, 0));
        points.AppendPart(Point(tools, 1, 0));
        // Two parts of one kind become a multi point under this refine flag.
        Assert.IsAssignableFrom<IFMEOMultiPoint>(tools.RefineGeometry(points, (uint)FMEORefineGeometry.Agg_ConvertHomogenousToMulti));
        IFMEOEllipse ellipse = tools.CreateEllipseByCenterPoint(Point(tools, 0, 0), 1, 1, 0, FMEOOrientationRule.RightHandRule);
        IFMEOArea stroked = tools.RefineArea(ellipse, (uint)FMEORefineArea.Arc_Stroke);
        // Stroking the circle's arc turns the ellipse into a polygon.
        Assert.Equal(FMEOGeometryClass.IFMEOPolygon, stroked.GeometryClass);
      }
    }

    [Fact]
    public void FeatureGivenAnAreaReportsIt()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEODonut donut = tools.CreateDonutByCurve(Square(tools, 0, 0, 10));
        donut.AddInnerBoundaryAsCurve(Square(tools, 2, 2, 2));
        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(donut);
        // This is the same 96 as the donut in the first test, read back through the feature.
        Assert.Equal(96, feature.GetGeometry().GetArea(), 9);
      }
    }
  }
}
