/*
 * Declares the contract for a feature object: a feature type name, a geometry, a coordinate system
 * and a store of named attributes, plus operations that edit, convert, split, serialize and
 * reproject that feature. Every bool crossing the interface, as a return value or a parameter,
 * carries MarshalAs U1. That attribute makes interop marshaling use one byte instead of the
 * default four-byte BOOL. Collections, coordinate arrays and feature vectors are passed in by the
 * caller rather than returned. The interface extends IDisposable, so a holder of a feature is
 * expected to call Dispose when finished with it.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOFeature : IDisposable
	{
        #region Properties

        string FeatureType { get; set; }

        FMEOGeometry GeometryType { get; set; }

        FMEODimension Dimension { get; set; }

        int NumberCoordinates { get; }

        int NumVertices { get; }

        string CoordinateSystem { get; set; }

        FMEOOrientationRule Orientation { get; set; }

        #endregion

		#region Methods

        /// <summary>
        /// The typed getters differ only in return type, from which the caller picks the CLR width
        /// it needs; the attribute is chosen by name in each case.
        /// </summary>
        string GetStringAttribute(string attributeName);
        int GetIntAttribute(string attributeName);
        UInt32 GetUnsignedIntAttribute(string attributeName);
        Int16 GetShortAttribute(string attributeName);
        UInt16 GetUnsignedShortAttribute(string attributeName);
        double GetDoubleAttribute(string attributeName);
        /// <summary>
        /// The byte getter and setter use sbyte, which is signed (range -128 to 127), not byte. A
        /// stored value of 200 does not fit this type.
        /// </summary>
        sbyte GetByteAttribute(string attributeName);
        Int64 GetLongAttribute(string attributeName);
        UInt64 GetUnsignedLongAttribute(string attributeName);
        Single GetFloatAttribute(string attributeName);
        /// <summary>
        /// U1 marshals the result as a single byte, so true and false map to 1 and 0 rather than to
        /// a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetBooleanAttribute(string attributeName);
        [return: MarshalAs(UnmanagedType.U1)]
        bool AttributeExists(string attributeName);
        void RemoveAttribute(string attributeName);
        /// <summary>
        /// Returns nothing and takes a caller-owned StringCollection, so the caller supplies the
        /// collection that receives the names.
        /// </summary>
        void GetAllAttributeNames(StringCollection attributeNames);
        void SetStringAttribute(string attributeName, string attributeValue);
        void SetDoubleAttribute(string attributeName, double attributeValue);
        void SetByteAttribute(string attributeName, sbyte attributeValue);
        void SetLongAttribute(string attributeName, Int64 attributeValue);
        void SetUnsignedLongAttribute(string attributeName, UInt64 attributeValue);
        void SetFloatAttribute(string attributeName, float attributeValue);
        void SetIntAttribute(string attributeName, Int32 attributeValue);
        void SetUnsignedIntAttribute(string attributeName, UInt32 attributeValue);
        void SetShortAttribute(string attributeName, Int16 attributeValue);
        void SetUnsignedShortAttribute(string attributeName, UInt16 attributeValue);
        /// <summary>
        /// The bool parameter carries the same one-byte marshaling as the bool return values.
        /// </summary>
        void SetBooleanAttribute(string attributeName, [MarshalAs(UnmanagedType.U1)] bool attributeValue);
        void SetAttribute(string attributeName);
        void SetSequencedAttribute(string attributeName, string attributeValue);
        void ResetCoordinates();
        /// <summary>
        /// Returns an array rather than two out values, so the caller indexes the array for each
        /// coordinate value.
        /// </summary>
        double[] Get2DCoordinate(int index);
        double[] Get3DCoordinate(int index);
        double GetXCoordinate(int index);
        double GetYCoordinate(int index);
        double GetZCoordinate(int index);
        void Add2DCoordinate(double xCoordinate, double yCoordinate);
        void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate);
        string PerformFunction(string functionSpecification);
        void ResetFeature();
        void Clone(IFMEOFeature destinationFeature);
        void CloneAttributes(IFMEOFeature destinationFeature);
        void MergeAttributes(IFMEOFeature destinationFeature);
        void MergeAttributesWithPrefix(IFMEOFeature destinationFeature, string prefix);
        void Rotate2D(double originX, double originY, double degreeAngle);
        void Scale(double scaleX, double scaleY, double scaleZ);
        void Offset(double offsetX, double offsetY, double offsetZ);
        /// <summary>
        /// Takes the ellipse centre, its two semi-axes, a point count, start and end angles and a
        /// rotation. The signature gives no angle unit.
        /// </summary>
        void ConvertArcToPoints(double centerX, double centerY, double semiPrimaryAxis, double semiSecondaryAxis, int numberPoints, double startAngle, double endAngle, double rotation);
        void ConvertPointsToArc(string radiusAttributeName, string startAngleAttributeName, string sweepAngleAttributeName);
        void InterpolateSpline(int numberPointsPerSegment, [MarshalAs(UnmanagedType.U1)]bool calculatePhantomPoints);
        double[] BoundingBox();
        double[] BoundingCube();
        double[] GeneratePointInPolygon([MarshalAs(UnmanagedType.U1)]bool centralize);
        [return: MarshalAs(UnmanagedType.U1)]
        bool ChopUp(int vertexThreshold);
        /// <summary>
        /// Aggregate building, aggregate splitting and donut operations all exchange parts through
        /// a caller-supplied IFMEOFeatureVector instead of returning a new collection.
        /// </summary>
        void BuildAggregateFeature(IFMEOFeatureVector parts);
        void SplitAggregate(IFMEOFeatureVector parts, [MarshalAs(UnmanagedType.U1)]bool recurse);
        void GetDonutParts(IFMEOFeatureVector parts);
        void MakeDonuts(IFMEOFeatureVector parts, [MarshalAs(UnmanagedType.U1)]bool keepHoles);
        /// <summary>
        /// Reports through its bool result and fills the caller's collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetListAttribute(string attributeName, StringCollection attributeValues);
        void SetListAttribute(string attributeName, StringCollection attributeValues);
        void GetSequencedAttributeList(StringCollection attributeNames);
        void Reproject(string coordinateSystem);
        void Buffer(double width, double sampleAngle);
        void OuterShell();
        string ExportGeometryToOGCWKT();
        void ImportGeometryFromOGCWKT(string OGCWKT);
        string ExportGeometryToOGCWKB();
        void ImportGeometryFromOGCWKB(string OGCWKB);
        /// <summary>
        /// The "OnDisk" variant below takes the same parameters collection but an
        /// IFMEOFeatureVectorOnDisk in place of the in-memory vector.
        /// </summary>
        void ProcessFeatures(IFMEOFeatureVector features, StringCollection parameters);
        /// <summary>
        /// The arrays are allocated by the caller and the signature carries no length, so sizing
        /// them falls to the caller.
        /// </summary>
        void GetAll2DCoordinates(double[] x, double[] y);
        void GetAll3DCoordinates(double[] x, double[] y, double[] z);
        /// <summary>
        /// numCoords is passed apart from the arrays, so the arrays may be longer than the count to
        /// be added.
        /// </summary>
        void Add2DCoordinates(int numCoords, double[] x, double[] y);
        void Add3DCoordinates(int numCoords, double[] x, double[] y, double[] z);
        void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, StringCollection parameters);
        /// <summary>
        /// Takes the same parameters collection as Serialize and Deserialize and returns an int,
        /// matching the size argument those two take alongside the buffer.
        /// </summary>
        int SerializeSize(StringCollection parameters);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Serialize(byte[] buffer, int size, StringCollection parameters);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Deserialize(byte[] buffer, int size, StringCollection parameters);
        FMEOAttributeType GetAttributeType(string attributeName);
        /// <summary>
        /// Returns three results at once through ref parameters: whether the attribute is null,
        /// whether it is missing, and its type. The caller must pass initialized variables, as ref
        /// requires.
        /// </summary>
        void GetAttributeNullMissingAndType(string attributeName, ref bool isNull, ref bool isMissing, ref FMEOAttributeType attributeType);
        void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType);

        void RemoveListAttribute(string attrName);     

        /// <summary>
        /// Both flags are marshaled as one byte each. Their effect on which parts are visited is
        /// left to the implementation.
        /// </summary>
        IFMEOPartIterator GetPartIterator(
            [MarshalAs(UnmanagedType.U1)]bool flatten,
            [MarshalAs(UnmanagedType.U1)]bool splitDonuts);

        #region Deprecated methods

        /// <summary>
        /// Obsolete makes the compiler warn at every call site, but the member stays callable
        /// through this interface.
        /// </summary>
        [Obsolete("Deprecated as of FME 2022.1.")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasGeometry();

        [Obsolete("Deprecated as of FME 2021.0")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasRichGeometry();

        #endregion

        #region New methods
        IFMEOGeometry RemoveGeometry();

        IFMEOGeometry GetGeometry();

        void SetGeometry(IFMEOGeometry newGeometry);

        string GetEncodedAttribute(string attributeName, string attributeValueEncoding);

        void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding);

        /// <summary>
        /// Takes the four coefficients of a 2×2 matrix named by row and column. There is no
        /// translation term in this form.
        /// </summary>
        void MatrixTransform(
            double m11, 
            double m12, 
            double m21, 
            double m22);
        
        /// <summary>
        /// 3D counterpart with nine coefficients of a 3×3 matrix, again with no translation term.
        /// </summary>
        void MatrixTransform3D(
            double m11, 
            double m12, 
            double m13, 
            double m21, 
            double m22, 
            double m23, 
            double m31, 
            double m32, 
            double m33);

        string GetAttributeEncoding(string attrName);
        #endregion
	    #endregion
	}
}
