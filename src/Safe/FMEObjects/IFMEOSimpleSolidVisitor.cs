/*
 * Declares a versioned visitor over the simple solid kinds: box, B-rep solid, extrusion, CSG solid
 * and pipe. Every visit method returns a bool marshaled as one byte.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSimpleSolidVisitor
    {
        /// <summary>
        /// The constant is the enum's VERSION_3 value, not a literal, so it follows
        /// FMEOSimpleSolidVisitorVersion.
        /// </summary>
        const int IFMEOSIMPLESOLIDVISITOR_VERSION_3 = (int)FMEOSimpleSolidVisitorVersion.FME_SIMPLESOLID_VISITOR_VERSION_3;

        /// <summary>
        /// Version is read-only; the constant above gives the value tied to this set of five visit
        /// methods.
        /// </summary>
        int Version { get; }

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitBox(IFMEOBox box);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitBRepSolid(IFMEOBRepSolid bRepSolid);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitExtrusion(IFMEOExtrusion extrusion);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitCSGSolid(IFMEOCSGSolid csgsolid);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitPipe(IFMEOPipe pipe);
    }
}
