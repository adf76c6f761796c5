namespace Safe.FMEObjects {
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// Arc stored in local coordinates together with an optional transformation matrix;
    /// GetArcInLocalCoordinates returns the untransformed values. For example, with a +1000 X
    /// translation the transformed arc sits at X+1000 and the local copy at X+0.
    /// </summary>
    public interface IFMEOOrientedArc : IFMEOSegment {
        /// <summary>
        /// Return a copy of the arc in the local coordinate system
        /// </summary>
        /// @desc Retrieve the arc from an oriented arc, but get the arc in the local coordinate system, without the transformation matrix.
        ///       The arc returned will ALREADY be transformed by the stored transformation matrix.  For example, if an arc has a translation
        ///       of +1000 for the X value, the arc returned from GetArc() will be + 1000 in the X value and the arc returned here will be 
        ///       the same arc but with a 0 X value and no transformation matrix stored.
        /// 
        /// @return The arc in the local coordinate system, with no transformation matrix
        IFMEOArc GetArcInLocalCoordinates();

        /// <summary>
        /// Sets the arc with a transformation matrix to transform the arc into the local coordinate system.
        /// </summary>
        /// @param arc - The arc to use, in the new global coordinate system
        /// @param transformationMatrix - The transformation matrix to transform the arc into local coordinates.
        void SetArc(IFMEOArc arc, double[,] transformationMatrix);

        /// <summary>
        /// Sets the arc without a transformation matrix
        /// </summary>
        /// @param arc - The arc to use, in the local coordinate system already
        void SetArcInLocalCoordinates(IFMEOArc arc);

        /// <summary>
        /// Determines if this oriented arc has a transformation matrix
        /// </summary>
        /// @return true iff the arc has a transformation matrix
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasTransformationMatrix();

        /// <summary>
        /// Removes the transformation matrix from the arc.
        /// </summary>
        /// @desc Removing the matrix from the arc will leave the arc in its current state -- total, transformed, coordinates
        void RemoveTransformationMatrix();

        /// <summary>
        /// Get the named measure value for each vertex of the arc.
        /// </summary>
        /// <param name="measureName">Name of the measure.</param>
        /// <param name="startPointValue">Measure value for Start Point.</param>
        /// <param name="endPointValue">Measure value for End Point.</param>
        void GetNamedMeasureValues(string measureName, ref double startPointValue, ref double endPointValue);

        /// <summary>
        /// Sets the named measure for each vertex of the arc.
        /// </summary>
        /// <param name="measureName">Name of the measure.</param>
        /// <param name="startPointValue">Measure value for Start Point.</param>
        /// <param name="endPointValue">Measure value for End Point.</param>
        void SetNamedMeasure(string measureName, double startPointValue, double endPointValue);

        /// <summary>
        /// Gets or sets the TransformationMatrix of the arc
        /// </summary>
        /// @return The transformation matrix
        double[,] TransformationMatrix { get; set; }

    }
}
