namespace Safe.FMEObjects
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Point geometry with optional measure values, which can be default or named.
    /// </summary>
    public interface IFMEOPoint : IFMEOGeometry
	{
		/// <summary>
		/// Gets or sets the X.
		/// </summary>
		double X { get; set; }
		
		/// <summary>
		/// Gets or sets the Y.
		/// </summary>
		double Y { get; set; }

		/// <summary>
		/// Gets or sets the Z.
		/// </summary>
		double Z { get; set; }

		/// <summary>
		/// Gets or sets the XY.
		/// </summary>
		FMEOCoord2D XY { get; set; }

		/// <summary>
		/// Gets or sets the XYZ.
		/// </summary>
		FMEOCoord3D XYZ { get; set; }
		
		/// <summary>
		/// Resets the specified point.
		/// </summary>
		void Reset(IFMEOPoint point);
		
		/// <summary>
		/// Gets the named measure value.
		/// </summary>
		double GetNamedMeasureValue(string measureName);

		/// <summary>
		/// Gets the default measure value.
		/// </summary>
		double GetDefaultMeasureValue();

		/// <summary>
		/// Sets the named measure.
		/// </summary>
		void SetNamedMeasure(string measureName, double measureValue);
		
		/// <summary>
		/// Sets the default measure.
		/// </summary>
		void SetDefaultMeasure(double measureValue);

		/// <summary>
		/// Scales the specified x scale.
		/// </summary>
		void Scale(double xScale, double yScale, double zScale);

		/// <summary>
		/// Rotates the specified center.
		/// </summary>
		void Rotate2D(IFMEOPoint center, double angle);
		
		/// <summary>
		/// Offsets the specified offset point.
		/// </summary>
		void Offset(IFMEOPoint offsetPoint);

		/// <summary>
		/// Determines whether the specified other point has equal coordinates.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool EqualCoordinates(IFMEOPoint otherPoint, [MarshalAs(UnmanagedType.U1)] bool checkZCoord);
	
		/// <summary>
		/// Removes the default measure.
		/// </summary>
		void RemoveDefaultMeasure();

		/// <summary>
		/// Removes the named measure.
		/// </summary>
		void RemoveNamedMeasure(string measureName);

		/// <summary>
		/// Determines whether the specified point has equal orientation.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool EqualOrientation(IFMEOPoint point);
	}
}
