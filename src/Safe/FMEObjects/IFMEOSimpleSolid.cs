/*
 * Declares a solid that accepts a simple-solid visitor on top of the IFMEOSolid members.
 */
namespace Safe.FMEObjects
{
    public interface IFMEOSimpleSolid : IFMEOSolid
    {
        void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor visitor);
    }
}
