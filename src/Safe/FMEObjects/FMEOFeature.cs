/*
 * Wraps a native feature pointer and exposes its attributes, coordinates, geometry and geometric
 * operations. Typed attribute getters and setters funnel through the private Get and Set, which
 * pass an FMEOAttributeType number to the native call; Get checks the result, and each caller then
 * unboxes the value to its own type. Single-coordinate reads share a three-slot buffer filled by
 * Coordinate, and operations that report success go through Check, which throws the session's
 * NativeError. Part iterators created here are tracked in iterators_ and disposed together with
 * the feature, and the native feature itself is destroyed only when ownsNative_ is set.
 */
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
      this.dotNetSession_  = session;
      this.fmeFeature_     = fmeFeature;
      this.ownsNative_     = ownsNative;
      // Hashtable with an initial capacity of 5 and a load factor of 1.0; GetPartIterator uses
      // each iterator as both key and value.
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

      // Setting this to false makes dispose skip Native.Destroy, so the native feature is left
      // alive for whatever else holds it.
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
      // Returns true for every feature; the native feature is not consulted.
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
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the wrapper reachable until the iterators and the native feature have been
      // released.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Data Members-----------------------------------------------

    /// <summary>
    /// Used for error reporting, for wrapping geometry and iterators, and for unregistering on
    /// dispose.
    /// </summary>
    private FMEOSession     dotNetSession_;
    unsafe private fme.v1_1.IFeature* fmeFeature_;
    /// <summary>
    /// Decides whether dispose destroys the native feature or only drops it.
    /// </summary>
    private bool            ownsNative_;
    /// <summary>
    /// Part iterators handed out by GetPartIterator, all disposed before the native feature is
    /// released.
    /// </summary>
    private Hashtable       iterators_;
    /// <summary>
    /// Public field that this library does not use; keep the name, since outside code may bind
    /// to it.
    /// </summary>
    public unsafe int        pinIt;
      
    #endregion
  }

  internal sealed unsafe partial class FMEOFeature
  {
    public string FeatureType
    {
      get
      {
        return fmeFeature_->getFeatureType();
      }
      set
      {
        fmeFeature_->setFeatureType(value);
      }
    }

    public FMEOGeometry GeometryType
    {
      get
      {
        // The native integer is cast straight to the enum; a number with no named member still
        // becomes an enum value instead of an error.
        return (FMEOGeometry)fmeFeature_->getGeometryType();
      }
      set
      {
        // Unlike FeatureType's setter, this one checks the native result and throws on failure.
        Check(fmeFeature_->setGeometryType((int)value));
      }
    }

    public FMEODimension Dimension
    {
      get
      {
        // Anything that is not 3D reports Two; there is no third state.
        return fmeFeature_->is3D() ? FMEODimension.Three : FMEODimension.Two;
      }
      set
      {
        // Any value other than Three sets the feature to 2D.
        fmeFeature_->setDimension(value == FMEODimension.Three);
      }
    }

    public int NumberCoordinates
    {
      get
      {
        return fmeFeature_->numCoords();
      }
    }

    public int NumVertices
    {
      get
      {
        // Reports the same numCoords count as NumberCoordinates.
        return fmeFeature_->numCoords();
      }
    }

    public string CoordinateSystem
    {
      get
      {
        return fmeFeature_->getCoordSys();
      }
      set
      {
        fmeFeature_->setCoordSys(value);
      }
    }

    public FMEOOrientationRule Orientation
    {
      get
      {
        // Cast straight from the native int, in the same way as GeometryType.
        return (FMEOOrientationRule)fmeFeature_->getOrientation();
      }
      set
      {
        fmeFeature_->setOrientation((int)value);
      }
    }

    public string GetStringAttribute(string attributeName)
    {
      // Each typed getter asks Get for one attribute type and unboxes the result; if the boxed
      // value is not exactly that CLR type, the cast throws InvalidCastException.
      return (string)Get(attributeName, FMEOAttributeType.String);
    }

    public int GetIntAttribute(string attributeName)
    {
      return (int)Get(attributeName, FMEOAttributeType.Int32);
    }

    public UInt32 GetUnsignedIntAttribute(string attributeName)
    {
      return (UInt32)Get(attributeName, FMEOAttributeType.UInt32);
    }

    public Int16 GetShortAttribute(string attributeName)
    {
      return (Int16)Get(attributeName, FMEOAttributeType.Int16);
    }

    public UInt16 GetUnsignedShortAttribute(string attributeName)
    {
      return (UInt16)Get(attributeName, FMEOAttributeType.UInt16);
    }

    public double GetDoubleAttribute(string attributeName)
    {
      return (double)Get(attributeName, FMEOAttributeType.Real64);
    }

    public sbyte GetByteAttribute(string attributeName)
    {
      return (sbyte)Get(attributeName, FMEOAttributeType.Int8);
    }

    public Int64 GetLongAttribute(string attributeName)
    {
      // Int64Type and UInt64Type are this class's own constants for 64-bit attributes, used where
      // the getters and setters need a type number for 64-bit values.
      return (Int64)Get(attributeName, Int64Type);
    }

    public UInt64 GetUnsignedLongAttribute(string attributeName)
    {
      return (UInt64)Get(attributeName, UInt64Type);
    }

    public Single GetFloatAttribute(string attributeName)
    {
      return (Single)Get(attributeName, FMEOAttributeType.Real32);
    }

    public bool GetBooleanAttribute(string attributeName)
    {
      return (bool)Get(attributeName, FMEOAttributeType.Boolean);
    }

    public bool AttributeExists(string attributeName)
    {
      return fmeFeature_->attributeExists(attributeName);
    }

    public void RemoveAttribute(string attributeName)
    {
      fmeFeature_->removeAttribute(attributeName);
    }

    public void GetAllAttributeNames(StringCollection attributeNames)
    {
      fmeFeature_->getAllAttributeNames(attributeNames);
    }

    /// <summary>
    /// Each setter boxes its value and hands it to Set with the matching type number; no encoding
    /// is passed.
    /// </summary>
    public void SetStringAttribute(string attributeName, string attributeValue)
    {
      Set(attributeName, FMEOAttributeType.String, attributeValue);
    }

    public void SetDoubleAttribute(string attributeName, double attributeValue)
    {
      Set(attributeName, FMEOAttributeType.Real64, attributeValue);
    }

    public void SetByteAttribute(string attributeName, sbyte attributeValue)
    {
      Set(attributeName, FMEOAttributeType.Int8, attributeValue);
    }

    public void SetLongAttribute(string attributeName, Int64 attributeValue)
    {
      Set(attributeName, Int64Type, attributeValue);
    }

    public void SetUnsignedLongAttribute(string attributeName, UInt64 attributeValue)
    {
      Set(attributeName, UInt64Type, attributeValue);
    }

    public void SetFloatAttribute(string attributeName, float attributeValue)
    {
      Set(attributeName, FMEOAttributeType.Real32, attributeValue);
    }

    public void SetIntAttribute(string attributeName, Int32 attributeValue)
    {
      Set(attributeName, FMEOAttributeType.Int32, attributeValue);
    }

    public void SetUnsignedIntAttribute(string attributeName, UInt32 attributeValue)
    {
      Set(attributeName, FMEOAttributeType.UInt32, attributeValue);
    }

    public void SetShortAttribute(string attributeName, Int16 attributeValue)
    {
      Set(attributeName, FMEOAttributeType.Int16, attributeValue);
    }

    public void SetUnsignedShortAttribute(string attributeName, UInt16 attributeValue)
    {
      Set(attributeName, FMEOAttributeType.UInt16, attributeValue);
    }

    public void SetBooleanAttribute(string attributeName, bool attributeValue)
    {
      Set(attributeName, FMEOAttributeType.Boolean, attributeValue);
    }

    public void SetAttribute(string attributeName)
    {
      // Creates or overwrites the attribute with an empty string typed as String.
      Set(attributeName, FMEOAttributeType.String, "");
    }

    public void SetSequencedAttribute(string attributeName, string attributeValue)
    {
      fmeFeature_->setSequencedAttribute(attributeName, attributeValue);
    }

    public void ResetCoordinates()
    {
      fmeFeature_->resetCoordinates();
    }

    public double[] Get2DCoordinate(int index)
    {
      // Coordinate always reads three values, and only X and Y are copied out; for example, a
      // vertex (1, 2, 5) yields {1, 2}.
      double[] coordinate = Coordinate(index);
      return new double[] { coordinate[0], coordinate[1] };
    }

    public double[] Get3DCoordinate(int index)
    {
      // Returns the whole three-slot buffer that Coordinate filled.
      return Coordinate(index);
    }

    public double GetXCoordinate(int index)
    {
      // Each single-axis getter reads the whole coordinate and keeps one slot, so reading X, Y and
      // Z separately costs three native calls.
      return Coordinate(index)[0];
    }

    public double GetYCoordinate(int index)
    {
      return Coordinate(index)[1];
    }

    public double GetZCoordinate(int index)
    {
      return Coordinate(index)[2];
    }

    public void Add2DCoordinate(double xCoordinate, double yCoordinate)
    {
      // The single point is wrapped in one-element arrays and sent through the bulk
      // Add2DCoordinates, so it gets the same Check.
      Add2DCoordinates(1, new double[] { xCoordinate }, new double[] { yCoordinate });
    }

    public void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate)
    {
      Add3DCoordinates(1, new double[] { xCoordinate }, new double[] { yCoordinate }, new double[] { zCoordinate });
    }

    public string PerformFunction(string functionSpecification)
    {
      string result;
      // result is an out string from the native function evaluation, returned only when the call
      // succeeds.
      Check(fmeFeature_->performFunction(functionSpecification, out result));
      return result;
    }

    public void ResetFeature()
    {
      fmeFeature_->resetFeature();
    }

    public void Clone(IFMEOFeature destinationFeature)
    {
      // This feature is the source and destinationFeature receives the copy; the destination is
      // unwrapped under the name "Clone".
      fmeFeature_->clone(FMEOGeometryBase.NativeFeature(destinationFeature, "Clone"));
    }

    public void CloneAttributes(IFMEOFeature destinationFeature)
    {
      // copyAttributes gets true for CloneAttributes and false for both merges; the prefix is null
      // everywhere except MergeAttributesWithPrefix.
      fmeFeature_->copyAttributes(FMEOGeometryBase.NativeFeature(destinationFeature, "CloneAttributes"), true, null);
    }

    public void MergeAttributes(IFMEOFeature destinationFeature)
    {
      fmeFeature_->copyAttributes(FMEOGeometryBase.NativeFeature(destinationFeature, "MergeAttributes"), false, null);
    }

    public void MergeAttributesWithPrefix(IFMEOFeature destinationFeature, string prefix)
    {
      fmeFeature_->copyAttributes(FMEOGeometryBase.NativeFeature(destinationFeature, "MergeAttributesWithPrefix"),
                                  false, prefix);
    }

    public void Rotate2D(double originX, double originY, double degreeAngle)
    {
      // The angle is passed through in the degrees the caller gives, around the given origin.
      fmeFeature_->rotate2D(originX, originY, degreeAngle);
    }

    public void Scale(double scaleX, double scaleY, double scaleZ)
    {
      fmeFeature_->scale(scaleX, scaleY, scaleZ);
    }

    public void Offset(double offsetX, double offsetY, double offsetZ)
    {
      fmeFeature_->offset(offsetX, offsetY, offsetZ);
    }

    public void ConvertArcToPoints(double centerX, double centerY, double semiPrimaryAxis, double semiSecondaryAxis,
                                   int numberPoints, double startAngle, double endAngle, double rotation)
    {
      // Every argument is passed through unchanged; a native false throws.
      Check(fmeFeature_->convertArcToPoints(centerX, centerY, semiPrimaryAxis, semiSecondaryAxis, numberPoints,
                                            startAngle, endAngle, rotation));
    }

    public void ConvertPointsToArc(string radiusAttributeName, string startAngleAttributeName,
                                   string sweepAngleAttributeName)
    {
      Check(fmeFeature_->convertPointsToArc(radiusAttributeName, startAngleAttributeName, sweepAngleAttributeName));
    }

    public void InterpolateSpline(int numberPointsPerSegment, bool calculatePhantomPoints)
    {
      Check(fmeFeature_->interpolateSpline(numberPointsPerSegment, calculatePhantomPoints));
    }

    public double[] BoundingBox()
    {
      // Copies the first four entries of the cube array into a new array.
      double[] cube = BoundingCube();
      return new double[] { cube[0], cube[1], cube[2], cube[3] };
    }

    public double[] BoundingCube()
    {
      double[] bounds = fmeFeature_->boundingCube();
      // A null array marks failure and is turned into NativeError.
      if (bounds == null)
        throw dotNetSession_.NativeError();
      return bounds;
    }

    public double[] GeneratePointInPolygon(bool centralize)
    {
      // A two-slot buffer that the native call fills with the point's X and Y.
      double[] point = new double[2];
      Check(fmeFeature_->generatePointInPolygon(centralize, point));
      return point;
    }

    public bool ChopUp(int vertexThreshold)
    {
      // chopped reports whether the feature was split; it is returned only after Check passes.
      bool chopped;
      Check(fmeFeature_->chopUp(vertexThreshold, out chopped));
      return chopped;
    }

    public void BuildAggregateFeature(IFMEOFeatureVector parts)
    {
      // Vector throws FMEOException for a null parts before the native call is made.
      fmeFeature_->buildAggregateFeature(Vector(parts, "BuildAggregateFeature()").NativeFMEFeatureVector);
    }

    public void SplitAggregate(IFMEOFeatureVector parts, bool recurse)
    {
      // Sync runs after each native call that fills parts (here, GetDonutParts and MakeDonuts);
      // BuildAggregateFeature, which takes parts in, does not call it. Unlike the other two, this
      // native result is not checked.
      fmeFeature_->splitAggregate(Vector(parts, "SplitAggregate()").NativeFMEFeatureVector, recurse);
      ((FMEOFeatureVector)parts).Sync();
    }

    public void GetDonutParts(IFMEOFeatureVector parts)
    {
      Check(fmeFeature_->getDonutParts(Vector(parts, "GetDonutParts()").NativeFMEFeatureVector));
      ((FMEOFeatureVector)parts).Sync();
    }

    public void MakeDonuts(IFMEOFeatureVector parts, bool keepHoles)
    {
      Check(fmeFeature_->makeDonuts(Vector(parts, "MakeDonuts()").NativeFMEFeatureVector, keepHoles));
      ((FMEOFeatureVector)parts).Sync();
    }

    public bool GetListAttribute(string attributeName, StringCollection attributeValues)
    {
      // Returns the native flag; a false result is not turned into an exception.
      return fmeFeature_->getListAttribute(attributeName, attributeValues);
    }

    public void SetListAttribute(string attributeName, StringCollection attributeValues)
    {
      fmeFeature_->setListAttribute(attributeName, attributeValues);
    }

    public void GetSequencedAttributeList(StringCollection attributeNames)
    {
      fmeFeature_->getSequencedAttributeList(attributeNames);
    }

    public void Buffer(double width, double sampleAngle)
    {
      Check(fmeFeature_->buffer(width, sampleAngle));
    }

    public void OuterShell()
    {
      fmeFeature_->outerShell();
    }

    public string ExportGeometryToOGCWKT()
    {
      string text;
      // text is filled only on success; a false result throws before anything is returned.
      Check(fmeFeature_->exportGeometryToOGCWKT(out text));
      return text;
    }

    public void ImportGeometryFromOGCWKT(string OGCWKT)
    {
      Check(fmeFeature_->importGeometryFromOGCWKT(OGCWKT));
    }

    public string ExportGeometryToOGCWKB()
    {
      string hex;
      // WKB is exchanged as a string here, both on export and on import.
      Check(fmeFeature_->exportGeometryToOGCWKB(out hex));
      return hex;
    }

    public void ImportGeometryFromOGCWKB(string OGCWKB)
    {
      Check(fmeFeature_->importGeometryFromOGCWKB(OGCWKB));
    }

    public void ProcessFeatures(IFMEOFeatureVector features, StringCollection parameters)
    {
      // A null features vector throws FMEOException through Vector; a native false throws
      // NativeError.
      Check(fmeFeature_->processFeatures(Vector(features, "ProcessFeatures()").NativeFMEFeatureVector, parameters));
    }

    public void GetAll2DCoordinates(double[] x, double[] y)
    {
      // The caller allocates x and y; passing null for z leaves Z out of the read.
      fmeFeature_->getAllCoordinates(x, y, null);
    }

    public void GetAll3DCoordinates(double[] x, double[] y, double[] z)
    {
      fmeFeature_->getAllCoordinates(x, y, z);
    }

    public void Add2DCoordinates(int numCoords, double[] x, double[] y)
    {
      // numCoords is passed along with the arrays, and null for z marks the input as 2D.
      Check(fmeFeature_->addCoordinates(numCoords, x, y, null));
    }

    public void Add3DCoordinates(int numCoords, double[] x, double[] y, double[] z)
    {
      Check(fmeFeature_->addCoordinates(numCoords, x, y, z));
    }

    public void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, StringCollection parameters)
    {
      // A null array throws FMEOException with code 0 and the method name, the same way Vector
      // does; otherwise the array is cast to the concrete on-disk class.
      if (featureArray == null)
        throw new FMEOException(0, "ProcessFeaturesOnDisk()");
      Check(fmeFeature_->processFeaturesOnDisk(((FMEOFeatureVectorOnDisk)featureArray).NativeFMEFeatureVectorOnDisk,
                                               parameters));
    }

    public int SerializeSize(StringCollection parameters)
    {
      return fmeFeature_->serializeSize();
    }

    public bool Serialize(byte[] buffer, int size, StringCollection parameters)
    {
      // Returns the native success flag instead of throwing, so callers must test the result
      // themselves.
      return fmeFeature_->serialize(buffer, size);
    }

    public bool Deserialize(byte[] buffer, int size, StringCollection parameters)
    {
      return fmeFeature_->deserialize(buffer, size);
    }

    public FMEOAttributeType GetAttributeType(string attributeName)
    {
      return (FMEOAttributeType)fmeFeature_->getAttributeType(attributeName);
    }

    public void GetAttributeNullMissingAndType(string attributeName, ref bool isNull, ref bool isMissing,
                                               ref FMEOAttributeType attributeType)
    {
      // The enum travels as an int by reference in both directions: its current value goes in, and
      // the native type number is cast back into attributeType.
      int type = (int)attributeType;
      fmeFeature_->getAttributeNullMissingAndType(attributeName, ref isNull, ref isMissing, ref type);
      attributeType = (FMEOAttributeType)type;
    }

    public void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType)
    {
      // A null value paired with a type is how a typed null attribute is set.
      Set(attributeName, attributeType, null);
    }

    public void RemoveListAttribute(string attrName)
    {
      fmeFeature_->removeListAttribute(attrName);
    }

    public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts)
    {
      // Wraps the native part iterator, giving it the session and this feature.
      FMEOPartIterator iterator = new FMEOPartIterator(dotNetSession_, this, null,
                                                       fmeFeature_->getPartIterator(flatten, splitDonuts));
      // Registered here so that dispose can dispose it before the native feature goes away.
      iterators_.Add(iterator, iterator);
      return iterator;
    }

    public bool HasGeometry()
    {
      return fmeFeature_->hasGeometry();
    }

    public string GetEncodedAttribute(string attributeName, string attributeValueEncoding)
    {
      return (string)Get(attributeName, FMEOAttributeType.String);
    }

    public void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding)
    {
      // Calls the native setter directly with the EncodedString type and the caller's encoding,
      // because Set always passes a null encoding.
      fmeFeature_->setAttribute(attributeName, (int)FMEOAttributeType.EncodedString, attributeValue,
                                attributeValueEncoding);
    }

    public void MatrixTransform(double m11, double m12, double m21, double m22)
    {
      // Twelve values laid out as three rows of four: (m11, m12, 0, 0), (m21, m22, 0, 0), (0, 0,
      // 1, 0), so Z is kept and nothing is translated; m11 = m22 = 2 with zero off-diagonals
      // doubles X and Y.
      fmeFeature_->transform(new double[] { m11, m12, 0, 0, m21, m22, 0, 0, 0, 0, 1, 0 });
    }

    public void MatrixTransform3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31,
                                  double m32, double m33)
    {
      // Same layout as MatrixTransform, with the full 3x3 block filled in and zeros in every
      // fourth column.
      fmeFeature_->transform(new double[] { m11, m12, m13, 0, m21, m22, m23, 0, m31, m32, m33, 0 });
    }

    public string GetAttributeEncoding(string attrName)
    {
      string encoding;
      // encoding is an out value, returned only after Check passes.
      Check(fmeFeature_->getAttributeEncoding(attrName, out encoding));
      return encoding;
    }

    public IFMEOGeometry RemoveGeometry()
    {
      // Passes true here and false in GetGeometry; this is the flag CreateGeometryWrapper gets for
      // a removed geometry versus one still attached to the feature.
      return FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_, fmeFeature_->removeGeometry(), true);
    }

    public IFMEOGeometry GetGeometry()
    {
      return FMEOGeometryTools.CreateGeometryWrapper(dotNetSession_, fmeFeature_->getGeometry(), false);
    }

    public void SetGeometry(IFMEOGeometry newGeometry)
    {
      // The native geometry is attached first, then ChangeGeometryOwnership is called with false
      // on the caller's wrapper.
      fmeFeature_->setGeometry(FMEOGeometryBase.NativeGeometry(newGeometry, "SetGeometry"));
      FMEOGeometryTools.ChangeGeometryOwnership(newGeometry, false);
    }

    public void Reproject(string coordinateSystem)
    {
      // The target coordinate system name is passed as given; a native false throws.
      Check(fmeFeature_->reproject(coordinateSystem));
    }

    // The stand-in's attribute type numbers for 64-bit signed and unsigned integers.
    private const FMEOAttributeType Int64Type = (FMEOAttributeType)13, UInt64Type = (FMEOAttributeType)14;

    /// <summary>
    /// Every typed getter lands here; the boxed value comes from the native call and is returned
    /// only after Check.
    /// </summary>
    private object Get(string attributeName, FMEOAttributeType type)
    {
      object value;
      Check(fmeFeature_->getAttribute(attributeName, (int)type, out value));
      return value;
    }

    private void Set(string attributeName, FMEOAttributeType type, object value)
    {
      // The native result is not checked, so setters never throw from here; the encoding argument
      // is always null.
      fmeFeature_->setAttribute(attributeName, (int)type, value, null);
    }

    private void Check(bool succeeded)
    {
      if (!succeeded)
        throw dotNetSession_.NativeError();
    }

    private double[] Coordinate(int index)
    {
      // Always three slots, so 2D and 3D reads share one buffer shape.
      double[] coordinate = new double[3];
      Check(fmeFeature_->getCoordinate(index, coordinate));
      return coordinate;
    }

    private static FMEOFeatureVector Vector(IFMEOFeatureVector vector, string method)
    {
      // A null vector throws FMEOException with code 0 and the caller's name; a non-null one is
      // cast, so any other IFMEOFeatureVector implementation throws InvalidCastException.
      if (vector == null)
        throw new FMEOException(0, method);
      return (FMEOFeatureVector)vector;
    }

    private void dispose()
    {
      // Iterates over an ArrayList copy of the values, so the loop is not affected if disposing an
      // iterator changes iterators_.
      foreach (IDisposable iterator in new ArrayList(iterators_.Values))
      {
        iterator.Dispose();
      }
      iterators_.Clear();
      // Only an owning wrapper destroys the native feature; the session reference is dropped and
      // the pointer is cleared in either case.
      if (ownsNative_)
      {
        Native.Destroy(fmeFeature_);
      }
      dotNetSession_.RemoveFeatureRef(this);
      fmeFeature_ = null;
    }
  }
}
