namespace Safe.FMEObjects
{
    using System.Xml.Serialization;

    /// <summary>
    /// Path made of curve segments in order; the Extend methods add a straight run from the current
    /// end to the given point.
    /// </summary>
    public interface IFMEOPath : IFMEOCurve
    {
        /// <summary>
        /// Gets the number of parts.
        /// </summary>
        int NoOfParts { get; }

        /// <summary>
        /// Appends the part.
        /// </summary>
        void AppendPart(IFMEOCurve curve);

        /// <summary>
        /// Like AppendPart but may snap the new part onto the current end of the path.
        /// </summary>
        void AppendPartWithSnapping(IFMEOCurve curve);

        /// <summary>
        /// Gets the part at.
        /// </summary>
        IFMEOSegment GetPartAt(uint index);

        /// <summary>
        /// Extends to point.
        /// </summary>
        void ExtendToPoint(IFMEOPoint point);

        /// <summary>
        /// Extends to point XY.
        /// </summary>
        void ExtendToPointXY(double x, double y);

        /// <summary>
        /// Extends to point XYZ.
        /// </summary>
        void ExtendToPointXYZ(double x, double y, double z);

        /// <summary>
        /// Extends to points XY.
        /// </summary>
        void ExtendToPointsXY(FMEOCoord2D[] coords);

        /// <summary>
        /// Extends to points XYZ.
        /// </summary>
        void ExtendToPointsXYZ(FMEOCoord3D[] coords);

        /// <summary>
        /// Removes the end part.
        /// </summary>
        IFMEOSegment RemoveEndPart();

        /// <summary>
        /// Gets the iterator.
        /// </summary>
        IFMEOSegmentIterator GetIterator();
    }
    }
