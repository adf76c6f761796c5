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
    public string FeatureType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public FMEOGeometry GeometryType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public FMEODimension Dimension { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public int NumberCoordinates { get { throw new NotImplementedException(); } }
    public int NumVertices { get { throw new NotImplementedException(); } }
    public string CoordinateSystem { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public FMEOOrientationRule Orientation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public string GetStringAttribute(string attributeName) { throw new NotImplementedException(); }
    public int GetIntAttribute(string attributeName) { throw new NotImplementedException(); }
    public UInt32 GetUnsignedIntAttribute(string attributeName) { throw new NotImplementedException(); }
    public Int16 GetShortAttribute(string attributeName) { throw new NotImplementedException(); }
    public UInt16 GetUnsignedShortAttribute(string attributeName) { throw new NotImplementedException(); }
    public double GetDoubleAttribute(string attributeName) { throw new NotImplementedException(); }
    public sbyte GetByteAttribute(string attributeName) { throw new NotImplementedException(); }
    public Int64 GetLongAttribute(string attributeName) { throw new NotImplementedException(); }
    public UInt64 GetUnsignedLongAttribute(string attributeName) { throw new NotImplementedException(); }
    public Single GetFloatAttribute(string attributeName) { throw new NotImplementedException(); }
    public bool GetBooleanAttribute(string attributeName) { throw new NotImplementedException(); }
    public bool AttributeExists(string attributeName) { throw new NotImplementedException(); }
    public void RemoveAttribute(string attributeName) { throw new NotImplementedException(); }
    public void GetAllAttributeNames(StringCollection attributeNames) { throw new NotImplementedException(); }
    public void SetStringAttribute(string attributeName, string attributeValue) { throw new NotImplementedException(); }
    public void SetDoubleAttribute(string attributeName, double attributeValue) { throw new NotImplementedException(); }
    public void SetByteAttribute(string attributeName, sbyte attributeValue) { throw new NotImplementedException(); }
    public void SetLongAttribute(string attributeName, Int64 attributeValue) { throw new NotImplementedException(); }
    public void SetUnsignedLongAttribute(string attributeName, UInt64 attributeValue) { throw new NotImplementedException(); }
    public void SetFloatAttribute(string attributeName, float attributeValue) { throw new NotImplementedException(); }
    public void SetIntAttribute(string attributeName, Int32 attributeValue) { throw new NotImplementedException(); }
    public void SetUnsignedIntAttribute(string attributeName, UInt32 attributeValue) { throw new NotImplementedException(); }
    public void SetShortAttribute(string attributeName, Int16 attributeValue) { throw new NotImplementedException(); }
    public void SetUnsignedShortAttribute(string attributeName, UInt16 attributeValue) { throw new NotImplementedException(); }
    public void SetBooleanAttribute(string attributeName, bool attributeValue) { throw new NotImplementedException(); }
    public void SetAttribute(string attributeName) { throw new NotImplementedException(); }
    public void SetSequencedAttribute(string attributeName, string attributeValue) { throw new NotImplementedException(); }
    public void ResetCoordinates() { throw new NotImplementedException(); }
    public double[] Get2DCoordinate(int index) { throw new NotImplementedException(); }
    public double[] Get3DCoordinate(int index) { throw new NotImplementedException(); }
    public double GetXCoordinate(int index) { throw new NotImplementedException(); }
    public double GetYCoordinate(int index) { throw new NotImplementedException(); }
    public double GetZCoordinate(int index) { throw new NotImplementedException(); }
    public void Add2DCoordinate(double xCoordinate, double yCoordinate) { throw new NotImplementedException(); }
    public void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate) { throw new NotImplementedException(); }
    public string PerformFunction(string functionSpecification) { throw new NotImplementedException(); }
    public void ResetFeature() { throw new NotImplementedException(); }
    public void Clone(IFMEOFeature destinationFeature) { throw new NotImplementedException(); }
    public void CloneAttributes(IFMEOFeature destinationFeature) { throw new NotImplementedException(); }
    public void MergeAttributes(IFMEOFeature destinationFeature) { throw new NotImplementedException(); }
    public void MergeAttributesWithPrefix(IFMEOFeature destinationFeature, string prefix) { throw new NotImplementedException(); }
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
    public bool GetListAttribute(string attributeName, StringCollection attributeValues) { throw new NotImplementedException(); }
    public void SetListAttribute(string attributeName, StringCollection attributeValues) { throw new NotImplementedException(); }
    public void GetSequencedAttributeList(StringCollection attributeNames) { throw new NotImplementedException(); }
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
    public FMEOAttributeType GetAttributeType(string attributeName) { throw new NotImplementedException(); }
    public void GetAttributeNullMissingAndType(string attributeName, ref bool isNull, ref bool isMissing, ref FMEOAttributeType attributeType) { throw new NotImplementedException(); }
    public void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType) { throw new NotImplementedException(); }
    public void RemoveListAttribute(string attrName) { throw new NotImplementedException(); }
    public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts) { throw new NotImplementedException(); }
    public bool HasGeometry() { throw new NotImplementedException(); }
    public string GetEncodedAttribute(string attributeName, string attributeValueEncoding) { throw new NotImplementedException(); }
    public void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding) { throw new NotImplementedException(); }
    public void MatrixTransform(double m11, double m12, double m21, double m22) { throw new NotImplementedException(); }
    public void MatrixTransform3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33) { throw new NotImplementedException(); }
    public string GetAttributeEncoding(string attrName) { throw new NotImplementedException(); }

    // Placeholders for the geometry wrappers' issue.
    public IFMEOGeometry RemoveGeometry() { throw new NotImplementedException(); }
    public IFMEOGeometry GetGeometry() { throw new NotImplementedException(); }
    public void SetGeometry(IFMEOGeometry newGeometry) { throw new NotImplementedException(); }

    public void Reproject(string coordinateSystem)
    {
      if (!fmeFeature_->reproject(coordinateSystem))
      {
        throw dotNetSession_.NativeError();
      }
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
