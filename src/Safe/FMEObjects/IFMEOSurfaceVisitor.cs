/*
 * Declares a versioned visitor over surface kinds, with a bool-returning visit for each one.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSurfaceVisitor
    {
        /// <summary>
        /// The literal 1 here differs from IFMEOSimpleSurfaceVisitor's constant of 2, so the two
        /// are versioned separately.
        /// </summary>
        const int IFMEOSURFACEVISITOR_VERSION_1 = 1;

        int Version { get; }

        /// <summary>
        /// Among the visitors declared here, only this one visits composite surfaces; the other
        /// five methods match IFMEOSimpleSurfaceVisitor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitCompositeSurface(IFMEOCompositeSurface compositeSurface);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitFace(IFMEOFace face);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitMesh(IFMEOMesh mesh);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitRectangleFace(IFMEORectangleFace rectangleFace);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitTriangleFan(IFMEOTriangleFan triangleFan);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitTriangleStrip(IFMEOTriangleStrip triangleStrip);
    }
}
