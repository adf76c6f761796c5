namespace Safe.FMEObjects
{
	using System.Xml.Serialization;

    /// <summary>
    /// Collection of curves; the parts are read by zero-based uint index and removed only from the
    /// end.
    /// </summary>
    public interface IFMEOMultiCurve : IFMEOGeometry
	{

		/// <summary>
		/// Gets the number of parts.
		/// </summary>
		int NoOfParts { get; }

		/// <summary>
		/// Appends the part.
		/// </summary>
		void AppendPart(IFMEOCurve curve);

		/// <summary>
		/// Gets the part at.
		/// </summary>
		IFMEOCurve GetPartAt(uint index);

		/// <summary>
		/// Removes the last part.
		/// </summary>
		IFMEOCurve RemoveLastPart();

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
		IFMEOCurveIterator GetIterator();
	}
}
