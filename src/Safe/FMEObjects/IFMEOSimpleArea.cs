/*
 * Declares an area that accepts a simple-area visitor and can return its boundary as a curve.
 */
namespace Safe.FMEObjects
{
    public interface IFMEOSimpleArea : IFMEOArea
    {
        void AcceptSimpleAreaVisitor(IFMEOSimpleAreaVisitor visitor);

        IFMEOCurve GetBoundaryAsCurve();
    }
}
