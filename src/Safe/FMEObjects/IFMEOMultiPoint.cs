namespace Safe.FMEObjects
{
	using System.Xml.Serialization;

    /// <summary>
    /// Collection of points with the same part access and transform methods as the other multi
    /// types.
    /// </summary>
    public interface IFMEOMultiPoint : IFMEOGeometry
	{

		/// <summary>
		/// Gets the number of parts.
		/// </summary>
		int NoOfParts { get; }

		/// <summary>
		/// Appends the part.
		/// </summary>
		void AppendPart(IFMEOPoint point);

		/// <summary>
		/// Gets the part at.
		/// </summary>
		IFMEOPoint GetPartAt(uint index);

		/// <summary>
		/// Removes the last part.
		/// </summary>
		IFMEOPoint RemoveLastPart();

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
		IFMEOPointIterator GetIterator();
	}
}
