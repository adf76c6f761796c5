/*
 * Declares a surface with a part count that accepts a simple-surface visitor.
 */
namespace Safe.FMEObjects
{
    public interface IFMEOSimpleSurface : IFMEOSurface
    {
        uint NumParts();


        void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor visitor);
    }
}
