/*
 * Declares a disposable texture: border colour, centre, offset, angle, scaling, shear, wrap style
 * and transformation matrices, with getters, setters and Clone.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOTexture : IDisposable
    {
        /// <summary>
        /// Returns a one-byte bool and sits next to GetBorderColor, which returns the colour as a
        /// double array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasBorderColor();
        double[] GetBorderColor();

        double[] GetCenter();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasNonIdentityTransform();

        double[] GetOffset();

        double GetAngle();

        double[] GetScaling();

        double[] GetShear();

        FMEOTextureWrap GetWrapStyle();

        /// <summary>
        /// Both matrix getters return two-dimensional double arrays.
        /// </summary>
        double[,] GetTransformationMatrix();

        double[,] GetTransformationMatrixReverse();

        IFMEOTexture Clone();

        /// <summary>
        /// The colour is set as three separate red, green and blue doubles but read back as one
        /// array.
        /// </summary>
        void SetBorderColor(double red, double green, double blue);

        void SetCenter(double u, double v);

        void SetOffset(double u, double v);

        /// <summary>
        /// The setter is SetRotation, while the matching getter is GetAngle.
        /// </summary>
        void SetRotation(double angle);

        void SetScaling(double u, double v);

        void SetShear(double u, double v);

        void SetTextureWrap(FMEOTextureWrap wrapStyle);

        /// <summary>
        /// Only the forward matrix has a setter; the reverse matrix can be read but not set.
        /// </summary>
        void SetTransformationMatrix(double[,] transformationMatrix);
    }
}
