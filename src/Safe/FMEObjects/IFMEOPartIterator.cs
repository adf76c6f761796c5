namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Walks the parts of a geometry, exposing the vertices of the current part by zero-based int
    /// index; call Next before reading.
    /// </summary>
    public interface IFMEOPartIterator : System.IDisposable
	{
		/// <summary>
		/// Gets the number of vertices.
		/// </summary>
		int NoOfVertices { get; }
	
		/// <summary>
		/// Gets the dimension.
		/// </summary>
		FMEODimension Dimension { get; }

		/// <summary>
		/// Type of the current part; together with Dimension it tells whether the Z getters apply.
		/// </summary>
		FMEOGeometry GeometryType { get; }

		/// <summary>
		/// Nexts this instance.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		bool Next();

		/// <summary>
		/// Resets this instance.
		/// </summary>
		void Reset();

		/// <summary>
		/// Gets the XY coordinate.
		/// </summary>
		FMEOCoord2D GetXYCoordinate(int index);

		/// <summary>
		/// Gets the XYZ coordinate.
		/// </summary>
		FMEOCoord3D GetXYZCoordinate(int index);

		/// <summary>
		/// Sets the XY coordinate.
		/// </summary>
		void SetXYCoordinate(int index, FMEOCoord2D coords);

		/// <summary>
		/// Sets the XYZ coordinate.
		/// </summary>
		void SetXYZCoordinate(int index, FMEOCoord3D coords);

		/// <summary>
		/// Gets the X.
		/// </summary>
		double GetXCoordinate(int index);

		/// <summary>
		/// Gets the x coordinates as an array
		/// </summary>
		/// <returns>x coordinates array </returns>
		double[] GetXCoordinates();

		/// <summary>
		/// Gets the Y.
		/// </summary>
		double GetYCoordinate(int index);

		/// <summary>
		/// Gets the y coordinates as an array
		/// </summary>
		/// <returns>y coordinates array </returns>
		double[] GetYCoordinates();
		
		/// <summary>
		/// Gets the Z.
		/// </summary>
		double GetZCoordinate(int index);
		
		/// <summary>
		/// Gets the z coordinates as an array
		/// </summary>
		/// <returns>z coordinates array </returns>
		double[] GetZCoordinates();

		/// <summary>
		/// Sets the XCoordinate.
		/// </summary>
		void SetXCoordinate(int index, double value);

		/// <summary>
		/// Sets the YCoordinate.
		/// </summary>
		void SetYCoordinate(int index, double value);
	
		/// <summary>
		/// Sets the ZCoordinate.
		/// </summary>
		void SetZCoordinate(int index, double value);
		
		
		/// <summary>
		/// Gets the part iterator.
		/// </summary>
		IFMEOPartIterator GetPartIterator([MarshalAs(UnmanagedType.U1)] bool flatten, [MarshalAs(UnmanagedType.U1)] bool splitDonuts);
	}
}
