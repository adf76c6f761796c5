namespace Safe.FMEObjects
{
	public interface IFMEOCurveVisitor
	{
		/*!
		 * \brief Returns the version of this interface.
		 */
		int Version { get; }

		void VisitArc(IFMEOArc arc);

		void VisitLine(IFMEOLine line);

		void VisitPath(IFMEOPath path);

		void VisitOrientedArc(IFMEOOrientedArc orientedArc);

		void VisitClothoid(IFMEOClothoid clothoid);
	}
}
