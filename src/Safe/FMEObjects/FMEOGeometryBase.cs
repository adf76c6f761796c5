using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  internal abstract class FMEOGeometryBase
  {
    internal abstract unsafe fme.v1_1.IGeometry* NativeFMEGeometry { get; }

    internal abstract FMEOSession DotNetSession { get; }

    public FMEOGeometryClass GeometryClass { get { throw new NotImplementedException(); } }
    public FMEOGeometry ClassicType { get { throw new NotImplementedException(); } }
    public void Bounds(IFMEOPoint minPoint, IFMEOPoint maxPoint) { throw new NotImplementedException(); }
    public bool Is3D() { throw new NotImplementedException(); }
    public void Force2D() { throw new NotImplementedException(); }
    public void Force3D(double newZ) { throw new NotImplementedException(); }
    public double GetArea() { throw new NotImplementedException(); }
    public bool IsCollection() { throw new NotImplementedException(); }
    public void GetMeasureNames(StringCollection measureNames) { throw new NotImplementedException(); }
    public void ClearMeasures() { throw new NotImplementedException(); }
    public bool HasMeasures() { throw new NotImplementedException(); }
    public bool HasName() { throw new NotImplementedException(); }
    public bool MeasureExists(string measureName) { throw new NotImplementedException(); }
    public bool DefaultMeasureExists() { throw new NotImplementedException(); }
    public void GetAttributeNames(StringCollection attributeNames) { throw new NotImplementedException(); }
    public void RemoveAttributes(string regExp) { throw new NotImplementedException(); }
    public void CopyAttributesFromGeometry(IFMEOGeometry sourceGeometry, bool overwriteExisting, string regExp, string prefix) { throw new NotImplementedException(); }
    public void CopyAttributesFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, string regExp, string prefix) { throw new NotImplementedException(); }
    public void CopyAttributesToFeature(IFMEOFeature destFeature, bool overwriteExisting, string regExp, string prefix) { throw new NotImplementedException(); }
    public bool GetAttribute(string attrName) { throw new NotImplementedException(); }
    public bool GetAttributeBoolean(string attrName) { throw new NotImplementedException(); }
    public string GetAttributeString(string attrName) { throw new NotImplementedException(); }
    public Int64 GetAttributeLong(string attrName) { throw new NotImplementedException(); }
    public UInt64 GetAttributeUnsignedLong(string attrName) { throw new NotImplementedException(); }
    public Int32 GetAttributeInt(string attrName) { throw new NotImplementedException(); }
    public UInt32 GetAttributeUnsignedInt(string attrName) { throw new NotImplementedException(); }
    public Int16 GetAttributeShort(string attrName) { throw new NotImplementedException(); }
    public UInt16 GetAttributeUnsignedShort(string attrName) { throw new NotImplementedException(); }
    public double GetAttributeDouble(string attrName) { throw new NotImplementedException(); }
    public float GetAttributeFloat(string attrName) { throw new NotImplementedException(); }
    public void SetAttributeBoolean(string attrName, bool attrValue) { throw new NotImplementedException(); }
    public void SetAttributeString(string attrName, string attrValue) { throw new NotImplementedException(); }
    public void SetAttributeLong(string attrName, Int64 attrValue) { throw new NotImplementedException(); }
    public void SetAttributeUnsignedLong(string attrName, UInt64 attrValue) { throw new NotImplementedException(); }
    public void SetAttributeInt(string attrName, Int32 attrValue) { throw new NotImplementedException(); }
    public void SetAttributeUnsignedInt(string attrName, UInt32 attrValue) { throw new NotImplementedException(); }
    public void SetAttributeShort(string attrName, Int16 attrValue) { throw new NotImplementedException(); }
    public void SetAttributeUnsignedShort(string attrName, UInt16 attrValue) { throw new NotImplementedException(); }
    public void SetAttributeDouble(string attrName, double attrValue) { throw new NotImplementedException(); }
    public void SetAttributeFloat(string attrName, float attrValue) { throw new NotImplementedException(); }
    public string GetAttributeEncoded(string attrName, string attrValueEncoding) { throw new NotImplementedException(); }
    public void SetAttributeEncoded(string attrName, string attrValue, string attrValueEncoding) { throw new NotImplementedException(); }
    public FMEOAttributeType GetAttributeType(string attrName) { throw new NotImplementedException(); }
    public void GetAttributeNullMissingAndType(string attributeName, ref bool isNull, ref bool isMissing, ref FMEOAttributeType attributeType) { throw new NotImplementedException(); }
    public void CopyAttributeListFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, StringCollection attrNames, string prefix) { throw new NotImplementedException(); }
    public string GetName(string encoding) { throw new NotImplementedException(); }
    public void SetName(string newName, string encoding) { throw new NotImplementedException(); }
    public void DeleteName() { throw new NotImplementedException(); }
    public string GetNameEncoding() { throw new NotImplementedException(); }
    public void CopyNameFromGeometry(IFMEOGeometry sourceGeometry) { throw new NotImplementedException(); }
    public void RemoveDefaultMeasure() { throw new NotImplementedException(); }
    public double[] BoundingBox() { throw new NotImplementedException(); }
    public double[] BoundingCube() { throw new NotImplementedException(); }
    public string GetAttributeEncoding(string attributeName) { throw new NotImplementedException(); }
    public void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType) { throw new NotImplementedException(); }
  }
}
