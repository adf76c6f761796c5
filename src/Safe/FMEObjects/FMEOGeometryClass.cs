/*
 * Enumerates the class codes a geometry can report, each with an explicit integer value that
 * callers may compare or cast directly.
 */
namespace Safe.FMEObjects
{
    /*==============================================================================
     **
     *  FMEOGeometryClass
     *
     *  deprecated
     * --This class is used to enumerate the various values that IFMEOGeometry::getClass()
     *  can return.
     *==============================================================================
     */
    public enum FMEOGeometryClass {
        /// <summary>
        /// Zero is the null class, so a default-initialized FMEOGeometryClass reads as IFMEONull.
        /// </summary>
        IFMEONull					= 0,
        IFMEOArea 					= 1,
        IFMEOSimpleArea 			= 2,
        IFMEODonut 					= 3,
        IFMEOEllipse				= 4,		
        IFMEOPolygon				= 5,
        IFMEOCurve 					= 6,
        IFMEOPath 					= 7,
        IFMEOSegment 				= 8,
        IFMEOArc					= 9,
        IFMEOLine					= 10,
        IFMEOPoint 					= 11,
        IFMEORaster 				= 12,
        IFMEOText 					= 13,
        IFMEOAggregate 				= 14,
        IFMEOMultiArea 				= 15,
        IFMEOMultiCurve 			= 16,
        IFMEOMultiPoint 			= 17,
        IFMEOMultiText 				= 18,
        /// <summary>
        /// Values are not in declaration order and leave gaps (no member has 20, 24, 28, 32, 36,
        /// 37, 39 or 40), so they cannot be treated as a contiguous index range.
        /// </summary>
        IFMEOMultiSurface			= 30, /*Added 6.0*/
        IFMEOMultiSolid 			= 31, /*Added 6.0*/
        IFMEOFace 					= 19,
        IFMEOBRepSolid				= 27,
        IFMEOCompositeSolid			= 33,
        IFMEOCompositeSurface 		= 23,
        IFMEOCSGSolid				= 34,
        IFMEOBox 					= 25,
        IFMEOExtrusion				= 26,
        IFMEOPipe					= 41,
        IFMEORectangleFace			= 29,
        IFMEOTriangleFan 			= 22,
        IFMEOTriangleStrip			= 21,
        IFMEOMesh					= 35,
        IFMEOOrientedArc			= 38
    }
}
