namespace Safe.FMEObjects
{
	/// <summary>
	/// This simple area should be used for circles, ovals, and any Ellipse.  It can be rotated without square hacks.
	/// </summary>
	public interface IFMEOEllipse : IFMEOSimpleArea
	{
		/// <summary>
		/// Rotation and both radii are settable. A circle has PrimaryRadius equal to
		/// SecondaryRadius.
		/// </summary>
		double Rotation { get; set; }

		double PrimaryRadius { get; set; }

		double SecondaryRadius { get; set; }

		IFMEOLine GetAsLine();

		IFMEOArc GetBoundaryAsArc();

		void SetBoundary(IFMEOArc boundary);
	}
}
