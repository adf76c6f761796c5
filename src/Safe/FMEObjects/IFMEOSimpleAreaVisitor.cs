/*
 * Declares a versioned visitor with one visit method each for ellipses and polygons.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSimpleAreaVisitor
    {
        /// <summary>
        /// Written as the literal 1, whereas the segment visitor takes its version constant from an
        /// enum.
        /// </summary>
        const int IFMEOSIMPLEAREAVISITOR_VERSION_1 = 1;

        int Version { get; }

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitEllipse(IFMEOEllipse ellipse);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitPolygon(IFMEOPolygon polygon);
    }
}
