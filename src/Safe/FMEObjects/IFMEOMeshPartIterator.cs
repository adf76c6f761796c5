namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Walks mesh parts; call Next before reading, and Seek jumps to a part by zero-based index,
    /// returning false when the index is outside the mesh.
    /// </summary>
    public interface IFMEOMeshPartIterator : System.IDisposable
	{
		/// <summary>
		/// Nexts this instance.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Next();

		/// <summary>
		/// Resets this instance.
		/// </summary>
		void Reset();

		/// <summary>
		/// Gets the appearance reference.
		/// </summary>
		/// <returns>The appearance reference.</returns>
		int GetAppearanceReference();

		/// <summary>
		/// Gets the texture coordinate indices.
		/// </summary>
		/// <param name="texCoordIndices">Tex coord indices.</param>
		void GetTextureCoordinateIndices(int[] texCoordIndices);

		/// <summary>
		/// Gets the texture coordinate indices back.
		/// </summary>
		/// <param name="backTexCoordIndices">Back tex coord indices.</param>
		void GetTextureCoordinateIndicesBack(int[] backTexCoordIndices);

		/// <summary>
		/// Gets the vertex indices.
		/// </summary>
		/// <param name="vertexIndices">Vertex indices.</param>
		void GetVertexIndices(int[] vertexIndices);

		/// <summary>
		/// Gets the vertex normal indices.
		/// </summary>
		/// <param name="vertexNormalIndices">Vertex normal indices.</param>
		void GetVertexNormalIndices(int[] vertexNormalIndices);

		/// <summary>
		/// Determines whether this instance has texture coords.
		/// </summary>
		/// <returns><c>true</c> if this instance has texture coords; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureCoords();

		/// <summary>
		/// Determines whether this instance has texture coords back.
		/// </summary>
		/// <returns><c>true</c> if this instance has texture coords back; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTextureCoordsBack();

		/// <summary>
		/// Determines whether this instance has vertex normals.
		/// </summary>
		/// <returns><c>true</c> if this instance has vertex normals; otherwise, <c>false</c>.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasVertexNormals();

		/// <summary>
		/// Seek the specified index.
		/// </summary>
		/// <param name="index">Index.</param>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Seek(int index);

		/// <summary>
		/// Sides the exists.
		/// </summary>
		/// <returns><c>true</c>, if exists was sided, <c>false</c> otherwise.</returns>
		/// <param name="front">If set to <c>true</c> front.</param>
		[return: MarshalAs(UnmanagedType.U1)]
		bool SideExists([MarshalAs(UnmanagedType.U1)] bool front);

		/// <summary>
		/// Numbers the vertices.
		/// </summary>
		/// <returns>The vertices.</returns>
		int NumVertices();

	}
}
