/*
 * Exercises FME Objects surface geometry, with a fresh session for each test: faces built from
 * lines or rectangle corners, triangle fans and strips, meshes built on a vertex pool, composite
 * surfaces, and the library that links an instance to a face, its appearance and its texture. Each
 * test gets its tools from the session, which the using block disposes at the end. Expected areas,
 * normals and plane offsets are worked out by hand from the input coordinates. The last test
 * checks which calls raise FMEOException and the text they carry.
 */
using System;
using System.Collections.Generic;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class SurfaceTests
  {
    /// <summary>
    /// Shared z coordinates for the flat four-point inputs below.
    /// </summary>
    private static readonly double[] Zeros = { 0, 0, 0, 0 };

    [Fact]
    public void FaceFromA3DLineLiesInItsPlane()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A 2 by 3 rectangle tilted into the plane z = x.
        IFMEOLine line = tools.CreateLineXYZ(4, new double[] { 0, 2, 2, 0 }, new double[] { 0, 0, 3, 3 }, new double[] { 0, 2, 2, 0 });
        IFMEOFace face = tools.CreateFaceByLine(line, FMEOCloseCurve3D.Extend_Mode);

        // The corners are (0,0,0), (2,0,2), (2,3,2) and (0,3,0): edges (2,0,2) and (0,3,0) cross
        // to (-6,0,6), which normalises to the expected normal, and their lengths 2√2 and 3 give
        // the area 6√2.
        Assert.True(face.IsPlanar(1e-9));
        FMEOCoord3D normal = face.Normal;
        Assert.Equal(-Math.Sqrt(0.5), normal.X, 9);
        Assert.Equal(0, normal.Y, 9);
        Assert.Equal(Math.Sqrt(0.5), normal.Z, 9);
        // D is the offset with normal·p + D = 0; the plane passes through the origin, so D is 0
        // and a plane with D = 1 is rejected.
        Assert.Equal(0, face.CalculateD(1e-9, normal), 9);
        Assert.True(face.IsInPlane(1e-9, normal, 0));
        Assert.False(face.IsInPlane(1e-9, normal, 1));
        Assert.Equal(6 * Math.Sqrt(2), face.GetArea(), 9);
        Assert.True(face.IsConvex());

        // A matrix moves the face up by 5; its local area stays where it was.
        face.TransformationMatrix = new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 5 }, { 0, 0, 0, 1 } };
        // CalculateD applies the matrix: the moved corner (0,0,5) gives normal·p = 5√0.5, so D
        // becomes -5√0.5.
        Assert.Equal(-5 * Math.Sqrt(0.5), face.CalculateD(1e-9, normal), 9);
        // Element 4 of the bounding cube reads 0 locally and 5 with the matrix, which matches the
        // lowest z of the face before and after the move.
        Assert.Equal(0, face.AsAreaInLocalCoordinates.BoundingCube()[4], 9);
        Assert.Equal(5, face.AsArea.BoundingCube()[4], 9);

        // The XML pair carries the face with its rings and matrix.
        IFMEOFace parsed = (IFMEOFace)tools.CreateGeometryFromXML(tools.CreateXMLFromGeometry(face));
        Assert.True(parsed.HasTransformationMatrix());
        // Equal bounding cubes show that the parsed face keeps the original's extent.
        Assert.Equal(face.BoundingCube(), parsed.BoundingCube());
      }
    }

    [Fact]
    public void RectangleFaceKeepsItsCorners()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        // Corners (0,0,0) and (4,2,0) span a flat 4 by 2 rectangle facing +z; its boundary has
        // five points, the four corners plus the repeated start.
        IFMEORectangleFace rectangle = session.GeometryTools().CreateRectangleFaceXYZ(0, 0, 0, 4, 2, 0);
        Assert.Equal(8, rectangle.GetArea(), 9);
        Assert.Equal(1, rectangle.AsFaceCopy.Normal.Z, 9);
        Assert.Equal(5, rectangle.BoundaryAsLine.NoOfPoints);

        // Raising the far edge tilts it; a scale goes into its matrix, the corners stay.
        rectangle.LocalSecondPointXYZ = new FMEOCoord3D(4, 2, 3);
        // With the second corner at (4,2,3), the side along y climbs 3 over 2, so its length is
        // √13 and the area is 4√13.
        Assert.Equal(4 * Math.Sqrt(13), rectangle.GetArea(), 9);
        rectangle.Scale(2, 2, 2);
        Assert.True(rectangle.HasTransformationMatrix());
        // Scaling each axis by 2 multiplies the area by 4, giving 16√13, while the local corner
        // still reads z = 3.
        Assert.Equal(16 * Math.Sqrt(13), rectangle.GetArea(), 9);
        Assert.Equal(3, rectangle.LocalSecondPointXYZ.Z);
      }
    }

    [Fact]
    public void FanAndStripFromCoordinates()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // Taking the first point as the shared centre, the five points make triangles (0,1,2),
        // (0,2,3) and (0,3,4) of area 0.5 each, giving 3 parts and 1.5.
        IFMEOTriangleFan fan = tools.CreateTriangleFanXYZ(5, new double[] { 0, 1, 1, 0, -1 }, new double[] { 0, 0, 1, 1, 1 }, new double[5]);
        Assert.Equal(3u, fan.NumParts());
        Assert.Equal(1.5, fan.GetArea(), 9);
        Assert.Equal(1, fan.GetAsFaceCopyAt(2).Normal.Z, 9);
        fan.SetDefaultMeasureAt(4, 7);
        Assert.Equal(7, fan.GetDefaultMeasureValues()[4]);
        // Only index 4 was given a measure; the unset index 0 reads NaN.
        Assert.True(double.IsNaN(fan.GetDefaultMeasureValueAt(0)));

        // Every other triangle of a strip is turned, so all of them face up.
        IFMEOTriangleStrip strip = tools.CreateTriangleStripXYZ(4, new double[] { 0, 1, 0, 1 }, new double[] { 0, 0, 1, 1 }, Zeros);
        // Points (0,0), (1,0), (0,1) and (1,1) form triangles (0,1,2) and (1,2,3) of area 0.5
        // each; as listed, the second would wind clockwise.
        Assert.Equal(2u, strip.NumParts());
        Assert.Equal(1, strip.GetArea(), 9);
        Assert.True(strip.IsOriented());
        IFMEOFaceIterator faces = strip.FaceIterator;
        int count = 0;
        // Next advances before each GetPart, so every part is visited once and count ends at the
        // part total.
        for (; faces.Next(); count++)
          Assert.Equal(1, faces.GetPart().Normal.Z, 9);
        Assert.Equal(2, count);

        // Reversing marks the strip flipped, so its parts now report downward normals.
        strip.Reverse();
        Assert.True(strip.IsFlipped());
        Assert.Equal(-1, strip.GetAsFaceCopyAt(1).Normal.Z, 9);
        Assert.Equal(5, strip.GetPointsAsLineCopyWithOrientationResolved("").NoOfPoints);
      }
    }

    [Fact]
    public void MeshBuiltPartByPartIsWalkedByItsParts()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOMesh mesh = tools.CreateMesh();
        // The pool is filled first, and parts refer to it by index, so only 0 to 3 are valid.
        mesh.AppendVertices(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, Zeros);
        mesh.AddMeshPart(3, new[] { 0, 1, 2 }, null, null, 0);
        mesh.AddMeshPartExtended(3, new[] { 0, 2, 3 }, null, null, null, 0, 5, true, true);
        Assert.Equal(2u, mesh.NumParts());
        Assert.Equal(1, mesh.GetArea(), 9);
        // By_Face normals for the flat square all point to +z, one per pool vertex.
        tools.CalculateVertexNormals(false, FMEOCalculateVertexNormalType.By_Face, mesh);
        Assert.Equal(4, mesh.NumVertexNormals());
        Assert.Equal(1, mesh.GetVertexNormalAt(2).Z, 9);

        IFMEOMeshPartIterator parts = mesh.GetPartIterator();
        List<int[]> walked = new List<int[]>();
        while (parts.Next())
        {
          // NumVertices sizes the buffer for the current part before GetVertexIndices fills it.
          int[] indices = new int[parts.NumVertices()];
          parts.GetVertexIndices(indices);
          walked.Add(indices);
        }
        Assert.Equal(new[] { new[] { 0, 1, 2 }, new[] { 0, 2, 3 } }, walked);
        // Seek(1) lands on the second part, the one added through AddMeshPartExtended.
        Assert.True(parts.Seek(1));
        Assert.True(parts.SideExists(false));
        Assert.True(parts.HasVertexNormals());

        // Index 9 lies past the four pool vertices, so the part is refused.
        FMEOException error = Assert.Throws<FMEOException>(() => mesh.AddMeshPart(3, new[] { 0, 1, 9 }, null, null, 0));
        Assert.Contains("out of range", error.FmeErrorMessage);
      }
    }

    [Fact]
    public void CompositeOfTwoFacesIsTriangulated()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        // A floor and a wall that share the edge x = 1, run the opposite ways.
        IFMEOCompositeSurface composite = tools.CreateCompositeSurface();
        composite.AppendPart(tools.CreateFaceXYZ(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, Zeros, FMEOCloseCurve3D.Extend_Mode));
        // The wall's corners (1,0,0), (1,0,1), (1,1,1), (1,1,0) run the shared edge from (1,1,0)
        // to (1,0,0), opposite to the floor, which is why the pair counts as oriented.
        composite.AppendPart(tools.CreateFaceXYZ(4, new double[] { 1, 1, 1, 1 }, new double[] { 0, 0, 1, 1 }, new double[] { 0, 1, 1, 0 }, FMEOCloseCurve3D.Extend_Mode));
        Assert.Equal(2u, composite.NumParts());
        Assert.True(composite.IsOriented());
        Assert.False(composite.IsPlanar(1e-9));
        // Two unit squares at right angles give area 2 and no common plane.
        Assert.Equal(2, composite.GetArea(), 9);

        IFMEOCompositeSurface triangles = (IFMEOCompositeSurface)tools.TriangulateToSurface(composite);
        // Each square splits into two triangles, which gives four parts with the same total area.
        Assert.Equal(4u, triangles.NumParts());
        Assert.Equal(2, triangles.GetArea(), 9);
        Assert.True(triangles.IsOriented());

        IFMEOMesh mesh = tools.CreateTriangulatedMeshFromGeometry(composite);
        Assert.Equal(4u, mesh.NumParts());
        mesh.optimizeVertexPool();
        // Merging duplicates leaves the floor's four corners plus the wall's upper (1,0,1) and
        // (1,1,1), six in all.
        Assert.Equal(6, mesh.NumVertices());

        // Turning one part makes the composite inconsistent until it is oriented again.
        composite.GetPartAt(1).Reverse();
        Assert.False(composite.IsOriented());
        composite.Orient();
        Assert.True(composite.IsOriented());
      }
    }

    [Fact]
    public void AppearanceAndTextureOnAFaceAreFoundThroughAGeometryInstance()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOLibrary library = session.GetLibrary();
        IFMEOTexture texture = tools.CreateTexture();
        texture.SetScaling(2, 2);
        texture.SetTextureWrap(FMEOTextureWrap.FMEOTextureClampBoth);
        // Each reference comes from an Add call and goes into the next object: texture into
        // appearance, appearance into face, face into aggregate.
        uint textureRef = library.AddTexture(texture);
        IFMEOAppearance appearance = tools.CreateAppearance();
        appearance.SetColorDiffuse(1, 0, 0);
        appearance.SetAlpha(0.5);
        appearance.SetTextureReference(textureRef);
        uint appearanceRef = library.AddAppearance(appearance);

        IFMEOFace face = tools.CreateFaceXYZ(3, new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 }, new double[3], FMEOCloseCurve3D.Extend_Mode);
        // true selects the front side; false asks for the back side, as the failure test shows.
        face.SetAppearanceReference((int)appearanceRef, true);
        IFMEOAggregate instance = tools.CreateAggregate();
        instance.SetGeometryDefinitionReference((int)library.AddGeometryDefinition(face));

        // The lookup walks the chain back from instance to face, then to appearance and texture,
        // casting between int and uint references.
        IFMEOFace found = (IFMEOFace)library.GetGeometryDefinitionCopy((uint)instance.GetGeometryDefinitionReference());
        IFMEOAppearance foundAppearance = library.GetAppearanceCopy((uint)found.GetAppearanceReference(true));
        Assert.Equal(new double[] { 1, 0, 0 }, foundAppearance.GetColorDiffuse());
        Assert.Equal(0.5, foundAppearance.GetAlpha());
        IFMEOTexture foundTexture = library.GetTextureCopy(foundAppearance.GetTextureReference());
        Assert.Equal(new double[] { 2, 2 }, foundTexture.GetScaling());
        Assert.Equal(FMEOTextureWrap.FMEOTextureClampBoth, foundTexture.GetWrapStyle());
        // A scaling of 2 shows as 2 on the matrix diagonal and as 0.5 in its reverse.
        Assert.Equal(2, foundTexture.GetTransformationMatrix()[0, 0]);
        Assert.Equal(0.5, foundTexture.GetTransformationMatrixReverse()[0, 0]);

        List<FMEOLibraryObjectType> types = new List<FMEOLibraryObjectType>();
        IFMEOLibraryIterator entries = library.GetIterator();
        while (entries.Next())
          types.Add(entries.Type());
        // Entries come back in the order they were added; the iterator is released before the
        // check.
        library.DestroyIterator(entries);
        Assert.Equal(new[] { FMEOLibraryObjectType.FMEOLibTexture, FMEOLibraryObjectType.FMEOLibAppearance, FMEOLibraryObjectType.FMEOLibGeometryDefinition }, types);
      }
    }

    [Fact]
    public void MissingReferencesSidesAndPlanesFail()
    {
      using (IFMEOSession session = FMEObjects.CreateSession())
      {
        IFMEOGeometryTools tools = session.GeometryTools();
        IFMEOLibrary library = session.GetLibrary();
        uint textureRef = library.AddTexture(tools.CreateTexture());
        Assert.False(library.HasEntry(textureRef + 1));
        // textureRef names a texture, not an appearance, so the lookup fails and the message
        // quotes the reference.
        Assert.Contains("no appearance with reference " + textureRef, Assert.Throws<FMEOException>(() => library.GetAppearanceCopy(textureRef)).FmeErrorMessage);
        Assert.Throws<FMEOException>(() => library.DeleteTexture(textureRef + 1));

        IFMEOFace face = tools.CreateFaceXYZ(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, new double[] { 0, 0, 1, 0 }, FMEOCloseCurve3D.Extend_Mode);
        // This face has no back side, so reading or deleting it fails.
        Assert.False(face.SideExists(false));
        Assert.Contains("back side", Assert.Throws<FMEOException>(() => face.GetAppearanceReference(false)).FmeErrorMessage);
        Assert.Throws<FMEOException>(() => face.DeleteSide(false));

        // The corner raised to z = 1 keeps the face out of any plane.
        FMEOCoord3D up = new FMEOCoord3D(0, 0, 1);
        Assert.False(face.IsPlanar(0.01));
        Assert.False(face.IsInPlane(0.01, up, 0));
        // Without a plane fitting within 0.01, no D can be computed.
        Assert.Contains("does not lie in a plane", Assert.Throws<FMEOException>(() => face.CalculateD(0.01, up)).FmeErrorMessage);
      }
    }
  }
}
