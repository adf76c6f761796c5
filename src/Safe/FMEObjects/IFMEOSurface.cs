/*
 * Declares surface geometry operations: wireframe and face-iterator views, planarity and plane
 * tests, transforms, per-side appearance references, visitor acceptance and orientation.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSurface : IFMEOGeometry
    {
        IFMEOMultiCurve AsWireframe { get; }

        IFMEOFaceIterator FaceIterator { get; }

        /// <summary>
        /// The tolerance is the caller's; the interface fixes no default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPlanar(double tolerance);

        void Offset(IFMEOPoint offsetPoint);

        void Reverse();

        void Rotate2D(IFMEOPoint center, double angle);

        void Scale(double xScale, double yScale, double zScale);

        /// <summary>
        /// IsInPlane takes the same tolerance and normal as CalculateD plus a valD, and CalculateD
        /// returns a double, so its result can be passed straight in as valD.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD);

        double CalculateD(double tolerance, FMEOCoord3D normalVector);

        /// <summary>
        /// The one-byte front flag in DeleteSide, HasAppearanceReference,
        /// Get/SetAppearanceReference and SideExists selects between the two sides.
        /// </summary>
        void DeleteSide([MarshalAs(UnmanagedType.U1)] bool front);

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);

        /// <summary>
        /// HasAppearanceReference and SideExists give bool tests for the same side flag used here.
        /// </summary>
        int GetAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);

        void SetAppearanceReference(int appearanceRef, [MarshalAs(UnmanagedType.U1)] bool front);

        [return: MarshalAs(UnmanagedType.U1)]
        bool SideExists([MarshalAs(UnmanagedType.U1)] bool front);

        void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor);

        void Reorient();

        [return: MarshalAs(UnmanagedType.U1)]
        bool ApplyAndClearQ();

        /// <summary>
        /// Orient takes no orientation rule, unlike IFMEOSolid.Orient, which requires an
        /// FMEOSolidOrientationRule.
        /// </summary>
        void Orient();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsOriented();
    }
}
