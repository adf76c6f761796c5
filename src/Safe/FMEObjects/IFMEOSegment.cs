/*
 * A curve type that adds only AcceptSegmentVisitor, which takes an IFMEOSegmentVisitor.
 */
namespace Safe.FMEObjects
{
	using System.Xml.Serialization;

    public interface IFMEOSegment : IFMEOCurve
	{
		void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor);
	}
}
