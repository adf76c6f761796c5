using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
    /// <summary>
    /// Defines a Geodetically valid arc.  The radii, rotation, and anglular extent may be changed
	///  independently.  Sweep angle is measures counter-clockwise from 3 o'clock by default.
    /// </summary>
    public interface IFMEOArc : IFMEOSegment
    {
        /// <summary>
        /// Outputs are written through raw pointers, so callers need an unsafe context. Each
        /// pointer must address a writable double, for example "double r;
        /// arc.GetPropertiesAsCentered(c, &amp;r, ...)".
        /// </summary>
        unsafe void GetPropertiesAsCentered(IFMEOPoint centerPoint, double* rotation, double* primaryRadius, double* secondaryRadius, double* startAngle, double* sweepAngle);
        unsafe void GetPropertiesAsCenteredWithEnds(IFMEOPoint centerPoint, double* rotation, double* primaryRadius, double* secondaryRadius, double* startAngle, double* sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint);
        void GetPropertiesAs3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint);
        unsafe void GetPropertiesAsBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double* bulge);

        /// <summary>
        /// Measure values also come back through pointers. The two-value forms cover the start and
        /// end points, and the As3Points forms add the midpoint.
        /// </summary>
        unsafe void GetNamedMeasureValues(string measureName, double* startPointValue, double* endPointValue);
        void SetNamedMeasure(string measureName, double startPointValue, double endPointValue);
        unsafe void GetNamedMeasureValuesAs3Points(string measureName, double* startPointValue, double* midPointValue, double* endPointValue);
        void SetNamedMeasureAs3Points(string measureName, double startPointValue, double midPointValue, double endPointValue);
        unsafe void GetDefaultMeasureValues(double* startPointValue, double* endPointValue);
        void SetDefaultMeasure(double startPointValue, double endPointValue);
        unsafe void GetDefaultMeasureValuesAs3Points(double* startPointValue, double* midPointValue, double* endPointValue);
        void SetDefaultMeasureAs3Points(double startPointValue, double midPointValue, double endPointValue);
        IFMEOPath BisectArc();

    	/// <summary>
    	/// Bool returns on this interface are marshalled as one byte (U1).
    	/// </summary>
    	[return: MarshalAs(UnmanagedType.U1)]
        bool IsCW();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsCircular();

        /// <summary>
        /// Indicates whether or not the arc has explicit endponts (in the
        /// influence of this segment).  Note, if the implementation of this
        /// is set to use FBB Bulge, then the distance between the endpoint
        /// of the previous segment and the start point of this arc is less
        /// than the tolerance allowed by the context, then this
        /// method will return false as the explicit endpoints of this segment
        /// are no longer in effect.  The same is true for the
        /// arc bulge's starting point.
        /// </summary>
        /// <returns>
        /// True if the arc's endpoints are in effect, False otherwise.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasExplicitEndpoints();

        /// <summary>
        /// Bulge, Rotation, SweepAngle and both radii are read-only properties. Change them through
        /// SetRotation, SetSweepAngle and the radius setters below; only StartAngle is settable
        /// directly.
        /// </summary>
        double Bulge { get; }
        FMEOArcType OptimalArcTypeRetrieval { get; }
        double Rotation { get; }
        double StartAngle { get; set; }
        double SweepAngle { get; }
        double PrimaryRadius { get; }
        double SecondaryRadius { get; }
        IFMEOPoint CenterPoint { get; set; }
        IFMEOPoint MidPoint { get; set; }
        void SetSweepAngle(double sweepAngle);
        void ConvertToArcByCenterPoint();
        void ConvertToArcBy3Points();
        void ConvertToArcByBulge();
        void SetPrimaryRadius(double primaryRadius);
        void SetSecondaryRadius(double secondaryRadius);
        void SetRotation(double rotation);
    }
}
