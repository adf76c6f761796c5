namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Indexed mesh: shared pools of vertices, vertex normals and texture coordinates, and parts
    /// that point into those pools by integer index, each part with its own appearance reference.
    /// </summary>
    public interface IFMEOMesh : IFMEOSimpleSurface
	{
		/// <summary>
		/// Adds the mesh part.
		/// </summary>
		/// <param name="numVertices">Num vertices.</param>
		/// <param name="vertexIndices">Vertex indices.</param>
		/// <param name="textureCoordinateIndices">Texture coordinate indices.</param>
		/// <param name="appearanceReference">Appearance reference.</param>
		void AddMeshPart(int numVertices, int[] vertexIndices, int[] vertexNormalIndices, int[] textureCoordinateIndices, int appearanceReference);

		/// <summary>
		/// Adds the extended mesh part.
		/// </summary>
		/// <param name="numVertices">Num vertices.</param>
		/// <param name="vertexIndices">Vertex indices.</param>
		/// <param name="vertexNormalIndices">Vertex normal indices.</param>
		/// <param name="frontTextureCoordinateIndices">Front texture coordinate indices.</param>
		/// <param name="backTextureCoordinateIndices">Back texture coordinate indices.</param>
		/// <param name="frontAppearanceReference">Front appearance reference.</param>
		/// <param name="backAppearanceReference">Back appearance reference.</param>
		/// <param name="hasAFront">If set to <c>true</c> has A front.</param>
		/// <param name="hasABack">If set to <c>true</c> has A back.</param>
		void AddMeshPartExtended(int numVertices, int[] vertexIndices, int[] vertexNormalIndices, int[] frontTextureCoordinateIndices, int[] backTextureCoordinateIndices, int frontAppearanceReference, int backAppearanceReference, [MarshalAs(UnmanagedType.U1)] bool hasAFront, [MarshalAs(UnmanagedType.U1)] bool hasABack);

		/// <summary>
		/// Appends the mesh.
		/// </summary>
		/// <param name="otherMesh">Other mesh.</param>
		void AppendMesh(IFMEOMesh otherMesh);

		/// <summary>
		/// Appends the mesh copy.
		/// </summary>
		/// <param name="otherMesh">Other mesh.</param>
		void AppendMeshCopy(IFMEOMesh otherMesh);

		/// <summary>
		/// Appends the texture coordinate.
		/// </summary>
		/// <param name="u">U.</param>
		/// <param name="v">V.</param>
		/// <param name="w">W.</param>
		/// <param name="q">Q.</param>
		void AppendTextureCoordinate(double u, double v, double w, double q);

		/// <summary>
		/// Appends the texture coordinates.
		/// </summary>
		/// <param name="numPoints">Num points.</param>
		/// <param name="u">U.</param>
		/// <param name="v">V.</param>
		/// <param name="w">W.</param>
		/// <param name="q">Q.</param>
		void AppendTextureCoordinates(int numPoints, double[] u, double[] v, double[] w, double[] q);

		/// <summary>
		/// Appends the vertex.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void AppendVertex(double x, double y, double z);

		/// <summary>
		/// Appends the vertex normal.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void AppendVertexNormal(double x, double y, double z);

		/// <summary>
		/// Appends the vertex normals.
		/// </summary>
		/// <param name="numPoints">Num points.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void AppendVertexNormals(int numPoints, double[] x, double[] y, double[] z);

		/// <summary>
		/// Appends the vertices.
		/// </summary>
		/// <param name="numPoints">Num points.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void AppendVertices(int numPoints, double[] x, double[] y, double[] z);

		/// <summary>
		/// Gets as composite surface.
		/// </summary>
		/// <returns>As composite surface.</returns>
		IFMEOCompositeSurface GetAsCompositeSurface();

		/// <summary>
		/// Gets as multi surface.
		/// </summary>
		/// <returns>As multi surface.</returns>
		IFMEOMultiSurface GetAsMultiSurface();

		/// <summary>
		/// Gets the part iterator.
		/// </summary>
		/// <returns>The part iterator.</returns>
		IFMEOMeshPartIterator GetPartIterator();

		/// <summary>
		/// Gets the texture coordinate at.
		/// </summary>
		/// <returns>The texture coordinate at.</returns>
		/// <param name="index">Index.</param>
		double[] GetTextureCoordinateAt(int index);

		/// <summary>
		/// Gets the texture coordinates.
		/// </summary>
		/// <param name="u">U.</param>
		/// <param name="v">V.</param>
		/// <param name="w">W.</param>
		/// <param name="q">Q.</param>
		void GetTextureCoordinates(double[] u, double[] v, double[] w, double[] q);

		/// <summary>
		/// Gets the transformation matrix.
		/// </summary>
		/// <returns>The transformation matrix.</returns>
		double[,] GetTransformationMatrix();

		/// <summary>
		/// Gets the vertex at.
		/// </summary>
		/// <returns>The vertex at.</returns>
		/// <param name="index">Index.</param>
		FMEOCoord3D GetVertexAt(int index);

		/// <summary>
		/// Gets the vertex normal at.
		/// </summary>
		/// <returns>The vertex normal at.</returns>
		/// <param name="index">Index.</param>
		FMEOCoord3D GetVertexNormalAt(int index);

		/// <summary>
		/// Gets the vertex normals.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void GetVertexNormals(double[] x, double[] y, double[] z);

		/// <summary>
		/// Gets the vertices.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void GetVertices(double[] x, double[] y, double[] z);

		/// <summary>
		/// Determines whether this instance has texture coordinates q.
		/// </summary>
		/// <returns><c>true</c> if this instance has texture coordinates q; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureCoordinatesQ();

		/// <summary>
		/// Determines whether this instance has texture coordinates u.
		/// </summary>
		/// <returns><c>true</c> if this instance has texture coordinates u; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureCoordinatesU();

		/// <summary>
		/// Determines whether this instance has texture coordinates v.
		/// </summary>
		/// <returns><c>true</c> if this instance has texture coordinates v; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureCoordinatesV();

		/// <summary>
		/// Determines if the mesh has texture coordinates in the W dimension
		/// </summary>
		/// <returns><c>true</c> if this instance has texture coordinates W; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureCoordinatesW();

		/// <summary>
		/// Determines whether this instance has transformation matrix.
		/// </summary>
		/// <returns><c>true</c> if this instance has transformation matrix; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTransformationMatrix();

		/// <summary>
		/// Maxes the edge number.
		/// </summary>
		/// <returns>The edge number.</returns>
		int MaxEdgeNumber();

		/// <summary>
		/// Numbers the texture coordinates.
		/// </summary>
		/// <returns>The texture coordinates.</returns>
		int NumTextureCoordinates();

		/// <summary>
		/// Gets the number of vertex normals.
		/// </summary>
		/// <returns>The vertex normals.</returns>
		int NumVertexNormals();

		/// <summary>
		/// Numbers the vertices.
		/// </summary>
		/// <returns>The vertices.</returns>
		int NumVertices();

		/// <summary>
		/// Removes the degenerate triangle mesh parts.
		/// </summary>
		/// <returns><c>true</c>, if degenerate triangle mesh parts was removed, <c>false</c> otherwise.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool RemoveDegenerateTriangleMeshParts();

		/// <summary>
		/// Removes the transformation matrix.
		/// </summary>
		void RemoveTransformationMatrix();

		/// <summary>
		/// Resolves the part defaults.
		/// </summary>
		void ResolvePartDefaults();

		/// <summary>
		/// Sets the transformation matrix.
		/// </summary>
		/// <param name="transformationMatrix">Transformation matrix.</param>
		void SetTransformationMatrix(double[,] transformationMatrix);

		/// <summary>
		/// Optimizes the vertex pool.
		/// </summary>
		void optimizeVertexPool();

		/// <summary>
		/// Gets the vertex normals in local coordinates.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void GetVertexNormalsInLocalCoordinates(double[] x, double[] y, double[] z);

		/// <summary>
		/// Gets the vertices in local coordinates.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="z">The z coordinate.</param>
		void GetVerticesInLocalCoordinates(double[] x, double[] y, double[] z);
	}
}
