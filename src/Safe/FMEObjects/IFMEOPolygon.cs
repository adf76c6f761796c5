namespace Safe.FMEObjects
{
	using System.Xml.Serialization;

    /// <summary>
    /// Simple area whose outline is a single curve.
    /// </summary>
    public interface IFMEOPolygon : IFMEOSimpleArea
	{
		/// <summary>
		/// Sets the boundary.
		/// </summary>
		/// @param boundary boundary
        void SetBoundary(IFMEOCurve boundary);
	}
}
