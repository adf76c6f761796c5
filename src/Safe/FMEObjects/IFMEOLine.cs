namespace Safe.FMEObjects
{
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;

    /// <summary>
    /// Polyline geometry whose points are addressed by zero-based uint index; a 2D line and a 3D
    /// line share this interface.
    /// </summary>
    public interface IFMEOLine : IFMEOSegment
	{
		/// <summary>
		/// Gets the number of points.
		/// </summary>
		int NoOfPoints { get; }

		/// <summary>
		/// Appends the line.
		/// </summary>
		void AppendLine(IFMEOLine line);

		/// <summary>
		/// Appends the point.
		/// </summary>
		void AppendPoint(IFMEOPoint point);

		/// <summary>
		/// Appends the point2 D.
		/// </summary>
		void AppendPoint2D(FMEOCoord2D pointCoords);

		/// <summary>
		/// Appends the point3 D.
		/// </summary>
		void AppendPoint3D(FMEOCoord3D pointCoords);

		/// <summary>
		/// Appends the points2 D.
		/// </summary>
		void AppendPoints2D(uint numOfPoints, FMEOCoord2D[] points);

		/// <summary>
		/// Appends the points3 D.
		/// </summary>
		void AppendPoints3D(uint numOfPoints, FMEOCoord3D[] points);

		/// <summary>
		/// Appends the point XY.
		/// </summary>
		void AppendPointXY(double x, double y);

		/// <summary>
		/// Appends the point XYZ.
		/// </summary>
		void AppendPointXYZ(double x, double y, double z);

		/// <summary>
		/// Appends the points XY.
		/// </summary>
		void AppendPointsXY(uint numOfPoints, double[] x, double[] y);

		/// <summary>
		/// Appends the points XYZ.
		/// </summary>
		void AppendPointsXYZ(uint numOfPoints, double[] x, double[] y, double[] z);

		/// <summary>
		/// Gets the named measure values.
		/// </summary>
		void GetNamedMeasureValues(string measureName, double[] measureValues);

		/// <summary>
		/// Sets the named measure.
		/// </summary>
		void SetNamedMeasure(string measureName, double[] measureValues);


		/// <summary>
		/// Gets the default measure values.
		/// </summary>
		void GetDefaultMeasureValues(double[] measureValues);

		/// <summary>
		/// Sets the default measure.
		/// </summary>
		void SetDefaultMeasure(double[] measureValues);

		/// <summary>
		/// Gets the point at.
		/// </summary>
		void GetPointAt(uint index, IFMEOPoint point);

		/// <summary>
		/// Sets the point at.
		/// </summary>
		void SetPointAt(uint index, IFMEOPoint point);
		
		/// <summary>
		/// Gets the point at2 D.
		/// </summary>
		void GetPointAt2D(uint index, FMEOCoord2D coords);

		/// <summary>
		/// Gets the point at3 D.
		/// </summary>
		void GetPointAt3D(uint index, FMEOCoord3D coords);
		
		
		/// <summary>
		/// Gets the point at XY.
		/// </summary>
		unsafe void GetPointAtXY(uint index, double* x, double* y);

		/// <summary>
		/// Gets the point at XYZ.
		/// </summary>
		unsafe void GetPointAtXYZ(uint index, double* x, double* y, double* z);

		/// <summary>
		/// Sets the point at2 D.
		/// </summary>
		void SetPointAt2D(uint index, FMEOCoord2D coords);

		/// <summary>
		/// Sets the point at3 D.
		/// </summary>
		void SetPointAt3D(uint index, FMEOCoord3D coords);
		
		/// <summary>
		/// Sets the point at XY.
		/// </summary>
		void SetPointAtXY(uint index, double x, double y);

		/// <summary>
		/// Sets the point at XYZ.
		/// </summary>
		void SetPointAtXYZ(uint index, double x, double y, double z);

		/// <summary>
		/// Removes the point at.
		/// </summary>
		IFMEOPoint RemovePointAt(uint index);

		/// <summary>
		/// Gets the points XY.
		/// </summary>
		void GetPointsXY(double[] x, double[] y);

		/// <summary>
		/// Gets the points XYZ.
		/// </summary>
		void GetPointsXYZ(double[] x, double[] y, double[] z);

		/// <summary>
		/// Resets this instance.
		/// </summary>
		void Reset();

		/// <summary>
		/// Resets the XYZ.
		/// </summary>
		void ResetXYZ(uint numOfPoints, double[] x, double[] y, double[] z, [MarshalAs(UnmanagedType.U1)] bool is3D);
	}
}
