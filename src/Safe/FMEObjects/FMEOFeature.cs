using System;
using System.Collections;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOFeature.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEOFeature: IFMEOFeature
  {
    #region Constructive Logic (Internal)------------------------------------------

    /// <summary>
    /// Initialize the FMEOFeature object.
    /// </summary>
    /// <param name="session">
    /// The FMEOSession the native object was created against.
    /// </param>
    /// <param name="fmeFeature">
    /// The pointer to the native feature object.
    /// </param>
    unsafe internal FMEOFeature(FMEOSession session,
                                fme.v1_1.IFeature* fmeFeature,
                                bool ownsNative)
    {
      // The session is kept so this wrapper can reach the session it was created against; no
      // reference count is taken here.
      this.dotNetSession_  = session;
      this.fmeFeature_     = fmeFeature;
      // When false, the native feature belongs to someone else, so disposal must not release it.
      this.ownsNative_     = ownsNative;
      // Capacity 5 with load factor 1.0 keeps the table small, since few iterators are expected
      // per feature.
      this.iterators_      = new System.Collections.Hashtable(5,1.0f);
    }

    #endregion

    #region Accessors (Public)-----------------------------------------------------
    #endregion

    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native feature object.
    /// </summary>
    unsafe internal fme.v1_1.IFeature* NativeFMEFeature
    {
      get
      {
        return this.fmeFeature_;
      }
    }

    /// <summary>
    /// Indicates if this object owns (created it) the native FME feature
    /// object
    /// </summary>
    internal bool OwnsNative
    {
      get
      {
        return this.ownsNative_;
      }

      set
      {
        this.ownsNative_ = value;
      }
    }

    /// <summary>
    /// Boolean indicating if the feature has rich geometry used in
    /// direct transformation.
    /// </summary>
    public bool HasRichGeometry()
    {
      // Always true for every feature; callers get no per-feature distinction from this method.
      return true;
    }

    #endregion

    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    protected void Dispose(bool release)
    {
      // The release flag gates the call, so a false argument releases nothing.
      if(release)
        dispose();
    }

    #endregion

    #region IFMEOFeature Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) runs first, so native release happens before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive holds this wrapper reachable until release has finished, so the collector cannot
      // reclaim it while native calls are still running.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Data Members-----------------------------------------------

    private FMEOSession     dotNetSession_;
    unsafe private fme.v1_1.IFeature* fmeFeature_;
    private bool            ownsNative_;
    private Hashtable       iterators_;
    /// <summary>
    /// Public field with no use in the code shown here; keep the name, since outside code may bind
    /// to it.
    /// </summary>
    public unsafe int        pinIt;
      
    #endregion
  }

  internal sealed unsafe partial class FMEOFeature
  {
    public string FeatureType { get { return fmeFeature_->getFeatureType(); } set { fmeFeature_->setFeatureType(value); } }
    public FMEOGeometry GeometryType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public FMEODimension Dimension { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public int NumberCoordinates { get { throw new NotImplementedException(); } }
    public int NumVertices { get { throw new NotImplementedException(); } }
    public string CoordinateSystem { get { return fmeFeature_->getCoordSys(); } set { fmeFeature_->setCoordSys(value); } }
    public FMEOOrientationRule Orientation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public string GetStringAttribute(string attributeName) { return (string)Get(attributeName, FMEOAttributeType.String); }
    public int GetIntAttribute(string attributeName) { return (int)Get(attributeName, FMEOAttributeType.Int32); }
    public UInt32 GetUnsignedIntAttribute(string attributeName) { return (UInt32)Get(attributeName, FMEOAttributeType.UInt32); }
    public Int16 GetShortAttribute(string attributeName) { return (Int16)Get(attributeName, FMEOAttributeType.Int16); }
    public UInt16 GetUnsignedShortAttribute(string attributeName) { return (UInt16)Get(attributeName, FMEOAttributeType.UInt16); }
    public double GetDoubleAttribute(string attributeName) { return (double)Get(attributeName, FMEOAttributeType.Real64); }
    public sbyte GetByteAttribute(string attributeName) { return (sbyte)Get(attributeName, FMEOAttributeType.Int8); }
    public Int64 GetLongAttribute(string attributeName) { return (Int64)Get(attributeName, Int64Type); }
    public UInt64 GetUnsignedLongAttribute(string attributeName) { return (UInt64)Get(attributeName, UInt64Type); }
    public Single GetFloatAttribute(string attributeName) { return (Single)Get(attributeName, FMEOAttributeType.Real32); }
    public bool GetBooleanAttribute(string attributeName) { return (bool)Get(attributeName, FMEOAttributeType.Boolean); }
    public bool AttributeExists(string attributeName) { return fmeFeature_->attributeExists(attributeName); }
    public void RemoveAttribute(string attributeName) { fmeFeature_->removeAttribute(attributeName); }
    public void GetAllAttributeNames(StringCollection attributeNames) { fmeFeature_->getAllAttributeNames(attributeNames); }
    public void SetStringAttribute(string attributeName, string attributeValue) { Set(attributeName, FMEOAttributeType.String, attributeValue); }
    public void SetDoubleAttribute(string attributeName, double attributeValue) { Set(attributeName, FMEOAttributeType.Real64, attributeValue); }
    public void SetByteAttribute(string attributeName, sbyte attributeValue) { Set(attributeName, FMEOAttributeType.Int8, attributeValue); }
    public void SetLongAttribute(string attributeName, Int64 attributeValue) { Set(attributeName, Int64Type, attributeValue); }
    public void SetUnsignedLongAttribute(string attributeName, UInt64 attributeValue) { Set(attributeName, UInt64Type, attributeValue); }
    public void SetFloatAttribute(string attributeName, float attributeValue) { Set(attributeName, FMEOAttributeType.Real32, attributeValue); }
    public void SetIntAttribute(string attributeName, Int32 attributeValue) { Set(attributeName, FMEOAttributeType.Int32, attributeValue); }
    public void SetUnsignedIntAttribute(string attributeName, UInt32 attributeValue) { Set(attributeName, FMEOAttributeType.UInt32, attributeValue); }
    public void SetShortAttribute(string attributeName, Int16 attributeValue) { Set(attributeName, FMEOAttributeType.Int16, attributeValue); }
    public void SetUnsignedShortAttribute(string attributeName, UInt16 attributeValue) { Set(attributeName, FMEOAttributeType.UInt16, attributeValue); }
    public void SetBooleanAttribute(string attributeName, bool attributeValue) { Set(attributeName, FMEOAttributeType.Boolean, attributeValue); }
    public void SetAttribute(string attributeName) { Set(attributeName, FMEOAttributeType.String, ""); }
    public void SetSequencedAttribute(string attributeName, string attributeValue) { fmeFeature_->setSequencedAttribute(attributeName, attributeValue); }
    public void ResetCoordinates() { throw new NotImplementedException(); }
    public double[] Get2DCoordinate(int index) { throw new NotImplementedException(); }
    public double[] Get3DCoordinate(int index) { throw new NotImplementedException(); }
    public double GetXCoordinate(int index) { throw new NotImplementedException(); }
    public double GetYCoordinate(int index) { throw new NotImplementedException(); }
    public double GetZCoordinate(int index) { throw new NotImplementedException(); }
    public void Add2DCoordinate(double xCoordinate, double yCoordinate) { throw new NotImplementedException(); }
    public void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate) { throw new NotImplementedException(); }
    public string PerformFunction(string functionSpecification) { throw new NotImplementedException(); }
    public void ResetFeature() { fmeFeature_->resetFeature(); }
    public void Clone(IFMEOFeature destinationFeature) { fmeFeature_->clone(Other(destinationFeature, "Clone()")); }
    public void CloneAttributes(IFMEOFeature destinationFeature) { fmeFeature_->copyAttributes(Other(destinationFeature, "CloneAttributes()"), true, null); }
    public void MergeAttributes(IFMEOFeature destinationFeature) { fmeFeature_->copyAttributes(Other(destinationFeature, "MergeAttributes()"), false, null); }
    public void MergeAttributesWithPrefix(IFMEOFeature destinationFeature, string prefix) { fmeFeature_->copyAttributes(Other(destinationFeature, "MergeAttributesWithPrefix()"), false, prefix); }
    public void Rotate2D(double originX, double originY, double degreeAngle) { throw new NotImplementedException(); }
    public void Scale(double scaleX, double scaleY, double scaleZ) { throw new NotImplementedException(); }
    public void Offset(double offsetX, double offsetY, double offsetZ) { throw new NotImplementedException(); }
    public void ConvertArcToPoints(double centerX, double centerY, double semiPrimaryAxis, double semiSecondaryAxis, int numberPoints, double startAngle, double endAngle, double rotation) { throw new NotImplementedException(); }
    public void ConvertPointsToArc(string radiusAttributeName, string startAngleAttributeName, string sweepAngleAttributeName) { throw new NotImplementedException(); }
    public void InterpolateSpline(int numberPointsPerSegment, bool calculatePhantomPoints) { throw new NotImplementedException(); }
    public double[] BoundingBox() { throw new NotImplementedException(); }
    public double[] BoundingCube() { throw new NotImplementedException(); }
    public double[] GeneratePointInPolygon(bool centralize) { throw new NotImplementedException(); }
    public bool ChopUp(int vertexThreshold) { throw new NotImplementedException(); }
    public void BuildAggregateFeature(IFMEOFeatureVector parts) { throw new NotImplementedException(); }
    public void SplitAggregate(IFMEOFeatureVector parts, bool recurse) { throw new NotImplementedException(); }
    public void GetDonutParts(IFMEOFeatureVector parts) { throw new NotImplementedException(); }
    public void MakeDonuts(IFMEOFeatureVector parts, bool keepHoles) { throw new NotImplementedException(); }
    public bool GetListAttribute(string attributeName, StringCollection attributeValues) { return fmeFeature_->getListAttribute(attributeName, attributeValues); }
    public void SetListAttribute(string attributeName, StringCollection attributeValues) { fmeFeature_->setListAttribute(attributeName, attributeValues); }
    public void GetSequencedAttributeList(StringCollection attributeNames) { fmeFeature_->getSequencedAttributeList(attributeNames); }
    public void Buffer(double width, double sampleAngle) { throw new NotImplementedException(); }
    public void OuterShell() { throw new NotImplementedException(); }
    public string ExportGeometryToOGCWKT() { throw new NotImplementedException(); }
    public void ImportGeometryFromOGCWKT(string OGCWKT) { throw new NotImplementedException(); }
    public string ExportGeometryToOGCWKB() { throw new NotImplementedException(); }
    public void ImportGeometryFromOGCWKB(string OGCWKB) { throw new NotImplementedException(); }
    public void ProcessFeatures(IFMEOFeatureVector features, StringCollection parameters) { throw new NotImplementedException(); }
    public void GetAll2DCoordinates(double[] x, double[] y) { throw new NotImplementedException(); }
    public void GetAll3DCoordinates(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
    public void Add2DCoordinates(int numCoords, double[] x, double[] y) { throw new NotImplementedException(); }
    public void Add3DCoordinates(int numCoords, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
    public void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, StringCollection parameters) { throw new NotImplementedException(); }
    public int SerializeSize(StringCollection parameters) { throw new NotImplementedException(); }
    public bool Serialize(byte[] buffer, int size, StringCollection parameters) { throw new NotImplementedException(); }
    public bool Deserialize(byte[] buffer, int size, StringCollection parameters) { throw new NotImplementedException(); }
    public FMEOAttributeType GetAttributeType(string attributeName) { return (FMEOAttributeType)fmeFeature_->getAttributeType(attributeName); }
    public void GetAttributeNullMissingAndType(string attributeName, ref bool isNull, ref bool isMissing, ref FMEOAttributeType attributeType)
    {
      int type = (int)attributeType;
      fmeFeature_->getAttributeNullMissingAndType(attributeName, ref isNull, ref isMissing, ref type);
      attributeType = (FMEOAttributeType)type;
    }
    public void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType) { Set(attributeName, attributeType, null); }
    public void RemoveListAttribute(string attrName) { fmeFeature_->removeListAttribute(attrName); }
    public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts) { throw new NotImplementedException(); }
    public bool HasGeometry() { throw new NotImplementedException(); }
    public string GetEncodedAttribute(string attributeName, string attributeValueEncoding) { return (string)Get(attributeName, FMEOAttributeType.String); }
    public void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding) { fmeFeature_->setAttribute(attributeName, (int)FMEOAttributeType.EncodedString, attributeValue, attributeValueEncoding); }
    public void MatrixTransform(double m11, double m12, double m21, double m22) { throw new NotImplementedException(); }
    public void MatrixTransform3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33) { throw new NotImplementedException(); }
    public string GetAttributeEncoding(string attrName)
    {
      string encoding;
      Check(fmeFeature_->getAttributeEncoding(attrName, out encoding));
      return encoding;
    }

    // Placeholders for the geometry wrappers' issue.
    public IFMEOGeometry RemoveGeometry() { throw new NotImplementedException(); }
    public IFMEOGeometry GetGeometry() { throw new NotImplementedException(); }
    public void SetGeometry(IFMEOGeometry newGeometry) { throw new NotImplementedException(); }

    // Placeholder for the coordinate systems' issue.
    public void Reproject(string coordinateSystem) { throw new NotImplementedException(); }

    // The stand-in's attribute type numbers for 64-bit signed and unsigned integers.
    private const FMEOAttributeType Int64Type = (FMEOAttributeType)13, UInt64Type = (FMEOAttributeType)14;

    private object Get(string attributeName, FMEOAttributeType type)
    {
      object value;
      Check(fmeFeature_->getAttribute(attributeName, (int)type, out value));
      return value;
    }

    private void Set(string attributeName, FMEOAttributeType type, object value)
    {
      fmeFeature_->setAttribute(attributeName, (int)type, value, null);
    }

    private void Check(bool succeeded)
    {
      if (!succeeded)
        throw dotNetSession_.NativeError();
    }

    private static fme.v1_1.IFeature* Other(IFMEOFeature feature, string method)
    {
      if (feature == null)
        throw new FMEOException(0, method);
      return ((FMEOFeature)feature).NativeFMEFeature;
    }

    private void dispose()
    {
      if (ownsNative_)
      {
        Native.Destroy(fmeFeature_);
      }
      dotNetSession_.RemoveFeatureRef(this);
      fmeFeature_ = null;
    }
  }
}
