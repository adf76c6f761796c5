/*
 * Builds each kind of simple solid (box, extrusion, B-rep, CSG and pipe) through a session's
 * geometry tools. It checks their bounds, area, orientation, visitor dispatch, and that they come
 * back unchanged after a round trip through a feature's SetGeometry and GetGeometry. KindVisitor
 * writes a kind name into a list on each visit, and the Visit helper sends a series of solids
 * through one visitor so that the list shows the order of dispatch. The last tests nest solids in
 * composite and multi solids and check the error raised for a null CSG operand and for a part the
 * library did not create.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class SolidTests
  {
    /// <summary>
    /// Records the kind of every simple solid it visits.
    /// </summary>
    private sealed class KindVisitor : IFMEOSimpleSolidVisitor
    {
      /// <summary>
      /// Filled in visit order, with one entry per visited solid.
      /// </summary>
      public readonly List<string> Kinds = new List<string>();
      /// <summary>
      /// Reports the interface's version 3 constant; each Visit method returns true.
      /// </summary>
      public int Version { get { return IFMEOSimpleSolidVisitor.IFMEOSIMPLESOLIDVISITOR_VERSION_3; } }
      public bool VisitBox(IFMEOBox box) { Kinds.Add("box"); return true; }
      public bool VisitBRepSolid(IFMEOBRepSolid bRepSolid) { Kinds.Add("brep"); return true; }
      public bool VisitExtrusion(IFMEOExtrusion extrusion) { Kinds.Add("extrusion"); return true; }
      public bool VisitCSGSolid(IFMEOCSGSolid csgsolid) { Kinds.Add("csg"); return true; }
      public bool VisitPipe(IFMEOPipe pipe) { Kinds.Add("pipe"); return true; }
    }

    /// <summary>
    /// A solid that is none of the library's own kinds.
    /// </summary>
    public class ForeignSolid : DispatchProxy
    {
      /// <summary>
      /// Every member call on the proxy throws, so the library gets no usable data from it.
      /// </summary>
      protected override object Invoke(MethodInfo targetMethod, object[] args) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The face's corners are (0,0), (1,0), (1,1), (0,1) at z = 0, since new double[4] is all
    /// zeros. It is swept along (0, 0, height), giving bounds 0..1, 0..1, 0..height.
    /// </summary>
    private static IFMEOExtrusion UnitSquareExtrusion(IFMEOGeometryTools tools, double height)
    {
      IFMEOFace square = tools.CreateFaceXYZ(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, new double[4], FMEOCloseCurve3D.Extend_Mode);
      return tools.CreateExtrusionByFace(square, new double[] { 0, 0, height });
    }

    private static List<string> Visit(params IFMEOSimpleSolid[] solids)
    {
      KindVisitor visitor = new KindVisitor();
      foreach (IFMEOSimpleSolid solid in solids)
        solid.AcceptSimpleSolidVisitor(visitor);
      return visitor.Kinds;
    }

    [Fact]
    public void BoxFromTwoCornersHasItsBounds()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // The box comes from corners (2,3,4) and (0,0,0). BoundingCube lists min and max per axis:
        // x 0..2, y 0..3, z 0..4. Its area is 2·(2·3 + 3·4 + 2·4) = 52.
        IFMEOBox box = session.GeometryTools().CreateBoxXYZ(2, 3, 4, 0, 0, 0);
        Assert.Equal(new double[] { 0, 2, 0, 3, 0, 4 }, box.BoundingCube());
        Assert.Equal(new double[] { 2, 3, 4 }, box.LocalSize);
        Assert.Equal(52, box.GetArea(), 9);
        Assert.True(box.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));
        Assert.Equal(new[] { "box" }, Visit(box));

        // An offset goes into the box's matrix; its local corners stay.
        box.Offset(session.GeometryTools().CreatePointXYZ(10, 0, 0));
        Assert.True(box.HasTransformationMatrix());
        // The local center's x of 1 plus the offset of 10 gives 11, and the max x becomes 2 + 10 =
        // 12.
        Assert.Equal(11, box.CenterPointXYZ.X, 9);
        Assert.Equal(12, box.BoundingCube()[1], 9);
        Assert.Equal(0, box.LocalMinPoint.X);

        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(box);
        // The matrix survives the feature, so the bounds still include the offset.
        Assert.Equal(12, ((IFMEOBox)feature.GetGeometry()).BoundingCube()[1], 9);
      }
    }

    [Fact]
    public void ExtrusionOfAFace()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOExtrusion extrusion = UnitSquareExtrusion(session.GeometryTools(), 2);
        Assert.Equal(new double[] { 0, 1, 0, 1, 0, 2 }, extrusion.BoundingCube());
        // Height 2: two unit caps plus four 1×2 sides give 2 + 8 = 10.
        Assert.Equal(10, extrusion.GetArea(), 9);
        Assert.True(extrusion.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));
        IFMEOFace cap = extrusion.EndCapAsFaceCopy;
        // The end cap sits on top at z = 2, with its normal pointing up along +z.
        Assert.Equal(1, cap.Normal.Z, 9);
        Assert.Equal(2, cap.BoundingCube()[4], 9);
        // As a B-rep, the extrusion has six faces: two caps and four sides.
        Assert.Equal(6u, ((IFMEOCompositeSurface)extrusion.AsBRepSolidCopy.OuterSurface).NumParts());
        Assert.Equal(new[] { "extrusion" }, Visit(extrusion));

        // Turned inside out, it is oriented by the other rule until it is oriented again.
        extrusion.Reverse();
        Assert.True(extrusion.IsOriented(FMEOSolidOrientationRule.NormalsInRule));
        extrusion.Orient(FMEOSolidOrientationRule.NormalsOutRule);
        Assert.True(extrusion.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));

        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(extrusion);
        Assert.Equal(2, ((IFMEOExtrusion)feature.GetGeometry()).ExtrusionVectorXYZ.Z);
      }
    }

    [Fact]
    public void BRepSolidFromACompositeSurface()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A tetrahedron on the corner of the axes, its faces turned out.
        double[][] corners = { new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 } };
        IFMEOCompositeSurface hull = tools.CreateCompositeSurface();
        // Each triple lists corner indices, wound so that each normal points away from the solid.
        foreach (int[] f in new[] { new[] { 0, 2, 1 }, new[] { 0, 1, 3 }, new[] { 0, 3, 2 }, new[] { 1, 2, 3 } })
          hull.AppendPart(tools.CreateFaceXYZ(3, Array.ConvertAll(f, i => corners[i][0]), Array.ConvertAll(f, i => corners[i][1]), Array.ConvertAll(f, i => corners[i][2]), FMEOCloseCurve3D.Extend_Mode));
        // Four faces that meet at angles do not lie in one plane at a 1e-9 tolerance.
        Assert.False(hull.IsPlanar(1e-9));
        IFMEOBRepSolid solid = tools.CreateBRepSolidBySurface(hull);

        Assert.Equal(new double[] { 0, 1, 0, 1, 0, 1 }, solid.BoundingCube());
        Assert.True(solid.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));
        Assert.Equal(4u, ((IFMEOCompositeSurface)solid.OuterSurface).NumParts());
        Assert.Equal(new[] { "brep" }, Visit(solid));

        // One face turned the wrong way breaks the orientation; orienting mends it.
        ((IFMEOCompositeSurface)solid.OuterSurface).GetPartAt(3).Reverse();
        Assert.False(solid.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));
        solid.Orient(FMEOSolidOrientationRule.NormalsOutRule);
        Assert.True(solid.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));

        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(solid);
        Assert.Equal(FMEOGeometryClass.IFMEOBRepSolid, feature.GetGeometry().GeometryClass);
      }
    }

    [Fact]
    public void CSGUnionIsWalkedInPreorder()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A 2×2×2 box joined with a unit square extruded to height 5 gives bounds 0..2, 0..2,
        // 0..5.
        IFMEOCSGSolid union = tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBoxXYZ(0, 0, 0, 2, 2, 2), FMEOCSGBooleanOperator.Union, UnitSquareExtrusion(tools, 5));
        Assert.Equal(new double[] { 0, 2, 0, 2, 0, 5 }, union.BoundingCube());

        List<string> walk = new List<string>();
        IFMEOCSGSolidIterator nodes = union.GetPreorderIterator();
        while (nodes.Next())
          walk.Add(nodes.IsBranch() ? nodes.GetOperator().ToString() : (nodes.IsLeftLeaf() ? "left " : "right ") + nodes.GetPart().GeometryClass);
        Assert.Equal(new[] { "Union", "left IFMEOBox", "right IFMEOExtrusion" }, walk);
        Assert.Equal(2u, union.GetPrimitives().NumParts());
        // EvaluateCSG throws instead of producing a merged solid.
        Assert.Contains("does not compute", Assert.Throws<FMEOException>(() => union.EvaluateCSG()).FmeErrorMessage);
        Assert.Equal(new[] { "csg" }, Visit(union));

        // The XML pair carries the whole tree.
        IFMEOCSGSolid parsed = (IFMEOCSGSolid)tools.CreateGeometryFromXML(tools.CreateXMLFromGeometry(union));
        Assert.Equal(2u, parsed.GetPrimitives().NumParts());
        // The parsed tree has the same two primitives and the same bounds.
        Assert.Equal(union.BoundingCube(), parsed.BoundingCube());

        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(union);
        Assert.Equal(FMEOGeometryClass.IFMEOCSGSolid, feature.GetGeometry().GeometryClass);
      }
    }

    [Fact]
    public void PipeAlongALine()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // The path runs from (0,0,0) to (10,0,0), with radii 1 and 0.5. The bounds reach one
        // radius past the path in every direction, x from -1 to 11.
        IFMEOPipe pipe = tools.CreatePipe(tools.CreateLineXYZ(2, new double[] { 0, 10 }, new double[2], new double[2]), 1, 0.5);
        Assert.Equal(new double[] { -1, 11, -1, 1, -1, 1 }, pipe.BoundingCube());
        Assert.Equal(2, ((IFMEOLine)pipe.LocalSweepPath).NoOfPoints);
        // The outer wall 2π·1·10 plus the inner wall 2π·0.5·10 gives 30π.
        Assert.Equal(30 * Math.PI, pipe.GetArea(), 9);
        Assert.True(pipe.IsOriented(FMEOSolidOrientationRule.NormalsOutRule));
        Assert.Equal(new[] { "pipe" }, Visit(pipe));

        // A scale alike in x, y and z scales the radii with the path; one that differs by axis leaves them.
        pipe.Scale(2, 2, 2);
        // Doubling everything makes the path 20 and the radii 2 and 1: 2π·2·20 + 2π·1·20 = 120π.
        Assert.Equal(120 * Math.PI, pipe.GetArea(), 9);
        pipe.Scale(0.5, 1, 1);
        // Halving x shortens the path to 10 and leaves the radii at 2 and 1: 40π + 20π = 60π.
        Assert.Equal(60 * Math.PI, pipe.GetArea(), 9);

        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(pipe);
        // The inner radius of 1 is the original 0.5 after the uniform doubling.
        Assert.Equal(1, ((IFMEOPipe)feature.GetGeometry()).LocalInnerRadius);
      }
    }

    [Fact]
    public void CompositeAndMultiSolidOfThoseSolids()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOCompositeSolid composite = tools.CreateCompositeSolid();
        composite.AppendPart(tools.CreateBoxXYZ(0, 0, 0, 1, 1, 1));
        composite.AppendPart(UnitSquareExtrusion(tools, 3));
        IFMEOMultiSolid multi = tools.CreateMultiSolid();
        multi.AppendPart(composite);
        // The second pipe runs from (0,0,0) to (0,4,0) with radii 1 and 0. It widens the multi
        // solid's bounds to x -1..1 and y -1..5, and to z -1..3 together with the height-3
        // extrusion.
        multi.AppendPart(tools.CreatePipe(tools.CreateLineXYZ(2, new double[] { 0, 0 }, new double[] { 0, 4 }, new double[2]), 1, 0));

        KindVisitor visitor = new KindVisitor();
        IFMEOSimpleSolidIterator parts = composite.GetIterator();
        while (parts.Next())
          parts.GetPart().AcceptSimpleSolidVisitor(visitor);
        IFMEOSolidIterator solids = multi.GetIterator();
        while (solids.Next())
          (solids.GetPart() as IFMEOSimpleSolid)?.AcceptSimpleSolidVisitor(visitor);
        Assert.Equal(new[] { "box", "extrusion", "pipe" }, visitor.Kinds);
        Assert.Equal(new double[] { -1, 1, -1, 5, -1, 3 }, multi.BoundingCube());

        IFMEOFeature feature = session.CreateFeature();
        feature.SetGeometry(multi);
        IFMEOMultiSolid back = (IFMEOMultiSolid)feature.GetGeometry();
        Assert.Equal(2u, back.NumParts());
        // The nesting survives the feature: two top-level parts, the first still holding two.
        Assert.Equal(2u, ((IFMEOCompositeSolid)back.GetPartAt(0)).NumParts());
      }
    }

    [Fact]
    public void NullOperandAndForeignPartFail()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A null operand throws, with a message that names the method.
        FMEOException error = Assert.Throws<FMEOException>(() => tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBox(), FMEOCSGBooleanOperator.Difference, null));
        Assert.Contains("CreateCSGSolidBySolidsAndOperator()", error.FmeErrorMessage);

        IFMEOMultiSolid multi = tools.CreateMultiSolid();
        // The proxy implements IFMEOSolid through ForeignSolid, so it is a solid type the library
        // never created.
        IFMEOSolid foreign = DispatchProxy.Create<IFMEOSolid, ForeignSolid>();
        Assert.Contains("not a solid", Assert.Throws<FMEOException>(() => multi.AppendPart(foreign)).FmeErrorMessage);
        // The rejected append leaves the multi solid empty.
        Assert.Equal(0u, multi.NumParts());
      }
    }
  }
}
