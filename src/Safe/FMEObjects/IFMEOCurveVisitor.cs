/*
 * Double-dispatch visitor with one callback per concrete curve kind, which
 * IFMEOCurve.AcceptCurveVisitor routes a curve to; the version constant comes from
 * FMEOCurveVisitorVersion.
 */
namespace Safe.FMEObjects
{
	public interface IFMEOCurveVisitor
	{
		const int IFMEOCURVEVISITOR_VERSION_1 = (int)FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1;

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
