namespace Safe.FMEObjects
{
	/// <summary>
	/// This class allows polygons with interior polygonal holes to be defined.
	/// </summary>
	public interface IFMEODonut : IFMEOArea
	{
		IFMEOCurve OuterBoundaryAsCurve { get; set; }

		IFMEOSimpleArea OuterBoundaryAsSimpleArea { get; set; }

		/// <summary>
		/// The count is a signed int while the ...At getters take uint, so cast when looping.
		/// </summary>
		int NoOfInnerBoundaries { get; }
		void AddInnerBoundaryAsCurve(IFMEOCurve innerBoundary);
		void AddInnerBoundaryAsSimpleArea(IFMEOSimpleArea innerBoundary);

		IFMEOCurve GetInnerBoundaryAsCurveAt(uint index);
		IFMEOSimpleArea GetInnerBoundaryAsSimpleAreaAt(uint index);

		/// <summary>
		/// Inner boundaries are removed from the end only.
		/// </summary>
		IFMEOCurve RemoveLastInnerBoundaryAsCurve();
		IFMEOSimpleArea RemoveLastInnerBoundaryAsSimpleArea();

		IFMEOSimpleAreaIterator GetIterator();
	}
}
