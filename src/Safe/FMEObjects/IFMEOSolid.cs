/*
 * Declares solid geometry operations: wireframe view, orientation checks and changes, offset, 2D
 * rotation, per-axis scaling and front or back appearance references.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSolid : IFMEOGeometry
    {
        IFMEOMultiCurve AsWireframe { get; }

        /// <summary>
        /// The one-byte front flag selects which side's reference is read; SetAppearanceReference
        /// takes the same flag as its second argument.
        /// </summary>
        int GetAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);

        /// <summary>
        /// IsOriented and Orient both take an FMEOSolidOrientationRule, while Reorient and Reverse
        /// take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsOriented(FMEOSolidOrientationRule orientation);

        void Offset(IFMEOPoint offsetPoint);

        void Orient(FMEOSolidOrientationRule orientation);

        void Reorient();

        void Reverse();

        void Rotate2D(IFMEOPoint center, double angle);

        /// <summary>
        /// Each axis has its own factor, so x, y and z can be scaled independently.
        /// </summary>
        void Scale(double xScale, double yScale, double zScale);

        void SetAppearanceReference(int appearanceRef, [MarshalAs(UnmanagedType.U1)] bool front);
    }
}
