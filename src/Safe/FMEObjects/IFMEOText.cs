/*
 * Declares text geometry: a location, rotation, size and string, together with offset, reset from
 * another text, 2D rotation and scaling.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOText : IFMEOGeometry
    {
        /// <summary>
        /// Location is settable as any IFMEOGeometry, while LocationAsPoint is read-only and typed
        /// as a point.
        /// </summary>
        IFMEOGeometry Location { get; set; }

        IFMEOPoint LocationAsPoint { get; }

        double TextRotation { get; set; }

        double TextSize { get; set; }

        string TextString { get; set; }


        void Offset(IFMEOPoint offsetPoint);

        void Reset(IFMEOText text);

        void Rotate2D(IFMEOPoint center, double angle);

        /// <summary>
        /// ScaleXYZ takes only the three factors; ScaleXYZT adds a one-byte scaleText flag.
        /// </summary>
        void ScaleXYZ(double xScale, double yScale, double zScale);

        void ScaleXYZT(double xScale, double yScale, double zScale, [MarshalAs(UnmanagedType.U1)] bool scaleText);
    }
}
