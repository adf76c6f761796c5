/*
 * Declares the operations common to a geometry object: its class and classic type, bounds, 2D/3D
 * forcing, visitor dispatch, area, collection test, and management of measures, a name and
 * geometry-level attributes. Its attribute surface mirrors the feature's typed getters and
 * setters, with null, missing and type queries and encoded string access. Attribute copying runs
 * both ways between geometries and features, filtered by a pattern and renamed with a prefix.
 * Booleans use one-byte marshaling, and the interface is disposable.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOGeometry : IDisposable
    {
        #region Methods

        FMEOGeometryClass GeometryClass { get; }

        FMEOGeometry ClassicType { get; }

        /// <summary>
        /// Returns nothing and takes two points, so the caller supplies the point objects that
        /// receive the minimum and maximum corners.
        /// </summary>
        void Bounds(IFMEOPoint minPoint, IFMEOPoint maxPoint);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Is3D();

        void Force2D();

        /// <summary>
        /// The Z value is supplied by the caller, since a 2D geometry has no Z of its own to keep.
        /// </summary>
        void Force3D(double newZ);

        /// <summary>
        /// Visitor dispatch: the geometry hands itself to the supplied IFMEOGeometryVisitor rather
        /// than the caller branching on GeometryClass.
        /// </summary>
        void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor);

        double GetArea();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsCollection();

        /// <summary>
        /// Fills a caller-supplied collection with measure names, in the same style as the
        /// feature's attribute-name listing.
        /// </summary>
        void GetMeasureNames(StringCollection measureNames);

        void ClearMeasures();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasMeasures();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasName();

        [return: MarshalAs(UnmanagedType.U1)]
        bool MeasureExists(string measureName);

        [return: MarshalAs(UnmanagedType.U1)]
        bool DefaultMeasureExists();

        void GetAttributeNames(StringCollection attributeNames);

        /// <summary>
        /// Removal is by a regular-expression argument rather than by a single name, so one call
        /// can remove many attributes.
        /// </summary>
        void RemoveAttributes(string regExp);

        /// <summary>
        /// The three copy methods share one parameter pattern: overwriteExisting, marshaled as one
        /// byte, decides collisions, regExp filters names, and prefix is applied to copied names.
        /// Only the source or target type differs.
        /// </summary>
        void CopyAttributesFromGeometry(IFMEOGeometry sourceGeometry, 
            [MarshalAs(UnmanagedType.U1)]bool overwriteExisting, string regExp, string prefix);

        void CopyAttributesFromFeature(IFMEOFeature sourceFeature,
            [MarshalAs(UnmanagedType.U1)]bool overwriteExisting, string regExp, string prefix);

        void CopyAttributesToFeature(IFMEOFeature destFeature,
            [MarshalAs(UnmanagedType.U1)]bool overwriteExisting, string regExp, string prefix);

        /// <summary>
        /// Returns only a bool and no value, unlike the typed getters that follow.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetAttribute(string attrName);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetAttributeBoolean(string attrName);

        string GetAttributeString(string attrName);

        Int64 GetAttributeLong(string attrName);

        UInt64 GetAttributeUnsignedLong(string attrName);

        Int32 GetAttributeInt(string attrName);

        UInt32 GetAttributeUnsignedInt(string attrName);

        Int16 GetAttributeShort(string attrName);

        UInt16 GetAttributeUnsignedShort(string attrName);

        double GetAttributeDouble(string attrName);

        float GetAttributeFloat(string attrName);

        void SetAttributeBoolean(string attrName, [MarshalAs(UnmanagedType.U1)]bool attrValue);

        void SetAttributeString(string attrName, string attrValue);

        void SetAttributeLong(string attrName, Int64 attrValue);

        void SetAttributeUnsignedLong(string attrName, UInt64 attrValue);

        void SetAttributeInt(string attrName, Int32 attrValue);

        void SetAttributeUnsignedInt(string attrName, UInt32 attrValue);

        void SetAttributeShort(string attrName, Int16 attrValue);

        void SetAttributeUnsignedShort(string attrName, UInt16 attrValue);

        void SetAttributeDouble(string attrName, double attrValue);

        void SetAttributeFloat(string attrName, float attrValue);

        string GetAttributeEncoded(string attrName, string attrValueEncoding);

        void SetAttributeEncoded(string attrName, string attrValue, string attrValueEncoding);

        FMEOAttributeType GetAttributeType(string attrName);

        /// <summary>
        /// Returns isNull, isMissing and the type through ref parameters in one call, matching the
        /// feature-level method of the same name.
        /// </summary>
        void GetAttributeNullMissingAndType(string attributeName, 
            ref bool isNull, ref bool isMissing, ref FMEOAttributeType attributeType);

        /// <summary>
        /// Takes an explicit StringCollection of names where the other copy methods take a regExp.
        /// </summary>
        void CopyAttributeListFromFeature(IFMEOFeature sourceFeature, 
            [MarshalAs(UnmanagedType.U1)]bool overwriteExisting, StringCollection attrNames, string prefix);

        /// <summary>
        /// Name reads and writes carry an encoding string, and GetNameEncoding reports the encoding
        /// in use.
        /// </summary>
        string GetName(string encoding);

        void SetName(string newName, string encoding);

        void DeleteName();

        string GetNameEncoding();

        void CopyNameFromGeometry(IFMEOGeometry sourceGeometry);

        void RemoveDefaultMeasure();

        double[] BoundingBox();

        double[] BoundingCube();

        string GetAttributeEncoding(string attributeName);

        void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType);
        #endregion
    }
}
