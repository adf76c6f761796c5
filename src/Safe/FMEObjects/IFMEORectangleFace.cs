namespace Safe.FMEObjects
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Rectangle surface defined by two local corner points, with an optional transformation matrix
    /// on top.
    /// </summary>
    public interface IFMEORectangleFace : IFMEOSimpleSurface
	{
		/// <summary>
		/// Gets or sets the local first point XYZ.
		/// </summary>
		FMEOCoord3D LocalFirstPointXYZ { get; set; }

		/// <summary>
		/// Gets or sets the local second point XYZ.
		/// </summary>
		FMEOCoord3D LocalSecondPointXYZ { get; set; }

		/// <summary>
		/// Gets or sets the transformation matrix.
		/// </summary>
		double[,] TransformationMatrix {get; set;}

		/// <summary>
		/// Gets as face copy.
		/// </summary>
		IFMEOFace AsFaceCopy { get; }

		/// <summary>
		/// Gets the boundary as line.
		/// </summary>
		IFMEOLine BoundaryAsLine { get; }

		/// <summary>
		/// Determines whether this instance has transformation matrix.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool HasTransformationMatrix();
		
		/// <summary>
		/// Removes the transformation matrix.
		/// </summary>
		void RemoveTransformationMatrix();
	}
}
