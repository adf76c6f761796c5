namespace Safe.FMEObjects
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Collection of areas with transforms that act on every part; the planar tests use tolerance
    /// as the allowed deviation.
    /// </summary>
    public interface IFMEOMultiArea : IFMEOGeometry
	{

		/// <summary>
		/// Gets the number of parts.
		/// </summary>
		int NoOfParts { get; }

		/// <summary>
		/// Appends the part.
		/// </summary>
		void AppendPart(IFMEOArea area);

		/// <summary>
		/// Gets the part at.
		/// </summary>
		IFMEOArea GetPartAt(uint index);

		/// <summary>
		/// Removes the last part.
		/// </summary>
		IFMEOArea RemoveLastPart();

		/// <summary>
		/// Offsets the specified offset point.
		/// </summary>
		void Offset(IFMEOPoint offsetPoint);

		/// <summary>
		/// Rotates the specified center.
		/// </summary>
		void Rotate2D(IFMEOPoint center, double angle);

		/// <summary>
		/// Scales the specified x scale.
		/// </summary>
		void Scale(double xScale, double yScale, double zScale);

		/// <summary>
		/// Gets the iterator.
		/// </summary>
		IFMEOAreaIterator GetIterator();

		/// <summary>
		/// determines whether the specified tolerance is planar.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool IsPlanar(double tolerance);

		/// <summary>
		/// determines whether the specified point is in plane.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD);

		/// <summary>
		/// calculates the d.
		/// </summary>
		double CalculateD(double tolerance, FMEOCoord3D normalVector);
	}
}
