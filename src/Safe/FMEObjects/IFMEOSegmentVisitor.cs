/*
 * Declares a versioned visitor over segment kinds, with one visit method each for arcs, lines,
 * oriented arcs and clothoids.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSegmentVisitor
    {
        /// <summary>
        /// The version constant is taken from the FMEOSegmentVisitorVersion enum value rather than
        /// written as a literal, so it changes with that enum.
        /// </summary>
        const int IFMEOSEGMENTVISITOR_VERSION_1 = (int)FMEOSegmentVisitorVersion.FME_SEGMENT_VISITOR_VERSION_1;

        int Version { get; }

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitArc(IFMEOArc arc);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitLine(IFMEOLine line);

        /// <summary>
        /// Unlike the arc and line visits, the oriented-arc and clothoid visits return void, so
        /// they give no one-byte result back.
        /// </summary>
        void VisitOrientedArc(IFMEOOrientedArc orientedArc);

        void VisitClothoid(IFMEOClothoid clothoid);
    }
}
