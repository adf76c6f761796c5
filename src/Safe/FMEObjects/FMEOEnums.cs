/*
 * Named integer codes used by the FMEObjects wrappers for arc construction, attribute types, solid
 * boolean operators, vertex normals, curve closing, dimensions, geometry kinds and visitor
 * interface versions. Every member has an explicit value, so the numbers stay the same if members
 * are reordered or added.
 */
namespace Safe.FMEObjects {
    public enum FMEOArcType {
        ArcByCenterPoint = 0,
        ArcByCenterPointStartEnd = 1,
        ArcByBulge = 2,
        ArcBy3Points = 3,
    }

    /// <summary>
    /// Values run from 0 to 12 with no gaps.
    /// </summary>
    public enum FMEOAttributeType {
        Undefined = 0,
        Boolean = 1,
        Int8 = 2,
        UInt8 = 3,
        Int16 = 4,
        UInt16 = 5,
        Int32 = 6,
        UInt32 = 7,
        Real32 = 8,
        Real64 = 9,
        Real80 = 10,
        String = 11,
        EncodedString = 12,
    }

    public enum FMEOCSGBooleanOperator {
        Union = 0,
        Difference = 1,
        Intersection = 2,
        None = 3,
    }

    public enum FMEOCalculateVertexNormalType {
        By_Face = 0,
    }

    public enum FMEOCloseCurve3D {
        Average_Mode = 0,
        Extend_Mode = 1,
        Extend_Or_Average_Z_Mode = 2,
    }

    /// <summary>
    /// No member is zero, so a field of this type that is never set holds 0, which matches no named
    /// value.
    /// </summary>
    public enum FMEODimension {
        Two = 2,
        Three = 3,
    }

    /// <summary>
    /// Each member other than Undefined is a distinct power of two: 1, 2, 4, 8 and 512.
    /// </summary>
    public enum FMEOGeometry {
        Undefined = 0,
        Point = 1,
        Line = 2,
        Polygon = 4,
        Donut = 8,
        Aggregate = 512,
    }

    /// <summary>
    /// Interface versions of the geometry visitors; the visitor interfaces' version constants
    /// refer to these values.
    /// </summary>
    public enum FMEOGeometryVisitorVersion {
        FME_GEOMETRY_VISITOR_VERSION_1 = 1,
    }

    public enum FMEOCurveVisitorVersion {
        FME_CURVE_VISITOR_VERSION_1 = 1,
    }

    public enum FMEOSegmentVisitorVersion {
        FME_SEGMENT_VISITOR_VERSION_1 = 1,
    }

    public enum FMEOSimpleSolidVisitorVersion {
        /// <summary>
        /// The only solid visitor version defined here is 3. There are no members for 1 or 2.
        /// </summary>
        FME_SIMPLESOLID_VISITOR_VERSION_3 = 3,
    }
}
