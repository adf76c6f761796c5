/*
 * Declares a versioned visitor over simple surface kinds: face, rectangle face, triangle fan,
 * triangle strip and mesh.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSimpleSurfaceVisitor
    {
        /// <summary>
        /// The literal here is 2, while IFMEOSurfaceVisitor's own version constant is 1.
        /// </summary>
        const int IFMEOSIMPLESURFACEVISITOR_VERSION_2 = 2;

        int Version { get; }

        /// <summary>
        /// Every visit returns a bool marshaled as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitFace(IFMEOFace face);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitRectangleFace(IFMEORectangleFace rectangleFace);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitTriangleFan(IFMEOTriangleFan triangleFan);

        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitTriangleStrip(IFMEOTriangleStrip triangleStrip);

        /// <summary>
        /// VisitMesh and the other four visits also appear on IFMEOSurfaceVisitor, which adds
        /// VisitCompositeSurface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool VisitMesh(IFMEOMesh mesh);
    }
}
