/*
 * Gives every geometry wrapper one shared set of attribute, name, measure and bounds operations
 * over a native geometry. Each subclass only supplies its native pointer and its session. Wrapper
 * arguments pass through NativePoint, NativeFeature or NativeGeometry; these throw an
 * FMEOException naming the calling method when the argument is null, and otherwise return the
 * native pointer. Native calls that report success as a bool go through Check, which turns a
 * failure into the session's last native error.
 */
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  internal abstract unsafe class FMEOGeometryBase
  {
    /// <summary>
    /// Each subclass returns its own native pointer cast to the common geometry type, and every
    /// method here calls through it.
    /// </summary>
    internal abstract unsafe fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get;
    }

    /// <summary>
    /// Supplies the session whose last error Check throws.
    /// </summary>
    internal abstract FMEOSession DotNetSession
    {
      get;
    }

    /// <summary>
    /// Throws the native session's error when a native call failed.
    /// </summary>
    internal void Check(bool succeeded)
    {
      if (!succeeded)
      {
        throw DotNetSession.NativeError();
      }
    }

    /// <summary>
    /// The native point of a point argument; a null one throws with the method's name.
    /// </summary>
    internal static fme.v1_1.IPoint* NativePoint(IFMEOPoint point, string method)
    {
      if (point == null)
      {
        // The message is the method name plus parentheses, with code 0. For example,
        // NativePoint(null, "Bounds") throws with "Bounds()".
        throw new FMEOException(0, method + "()");
      }
      // The cast expects the concrete FMEOPoint; any other IFMEOPoint implementation fails with
      // InvalidCastException.
      return ((FMEOPoint)point).NativeFMEPoint;
    }

    internal static fme.v1_1.IFeature* NativeFeature(IFMEOFeature feature, string method)
    {
      if (feature == null)
      {
        throw new FMEOException(0, method + "()");
      }
      // Follows the same rule for features: only FMEOFeature instances can be unwrapped.
      return ((FMEOFeature)feature).NativeFMEFeature;
    }

    internal static fme.v1_1.IGeometry* NativeGeometry(IFMEOGeometry geometry, string method)
    {
      if (geometry == null)
      {
        throw new FMEOException(0, method + "()");
      }
      // Unwrapping is left to FMEOGeometryTools, which takes any geometry wrapper rather than one
      // concrete class.
      return FMEOGeometryTools.ExtractNativeGeometry(geometry);
    }

    private object Attribute(string name, FMEOAttributeType type)
    {
      object value;
      // A failed native read throws before value is returned. The typed getters then unbox the
      // value, and each unbox throws InvalidCastException unless the boxed value is exactly the
      // type it casts to.
      Check(NativeFMEGeometry->getAttributeAs(name, (int)type, out value));
      return value;
    }

    public FMEOGeometryClass GeometryClass
    {
      // The native class arrives as an int and is cast to the managed enum.
      get { return (FMEOGeometryClass)NativeFMEGeometry->getGeometryClass(); }
    }

    public FMEOGeometry ClassicType
    {
      get { return (FMEOGeometry)NativeFMEGeometry->getClassicType(); }
    }

    public void Bounds(IFMEOPoint minPoint, IFMEOPoint maxPoint)
    {
      // Both points are null-checked before the native call, which writes the bounds into them; a
      // false result throws.
      Check(NativeFMEGeometry->bounds(NativePoint(minPoint, "Bounds"), NativePoint(maxPoint, "Bounds")));
    }

    public bool Is3D()
    {
      return NativeFMEGeometry->is3D();
    }

    public void Force2D()
    {
      NativeFMEGeometry->force2D();
    }

    public void Force3D(double newZ)
    {
      NativeFMEGeometry->force3D(newZ);
    }

    public double GetArea()
    {
      return NativeFMEGeometry->getArea();
    }

    public bool IsCollection()
    {
      return NativeFMEGeometry->isCollection();
    }

    public void GetMeasureNames(StringCollection measureNames)
    {
      // Fills the collection the caller passes in rather than returning a new one.
      NativeFMEGeometry->getMeasureNames(measureNames);
    }

    public void ClearMeasures()
    {
      NativeFMEGeometry->clearMeasures();
    }

    public bool HasMeasures()
    {
      return NativeFMEGeometry->hasMeasures();
    }

    public bool HasName()
    {
      return NativeFMEGeometry->hasName();
    }

    public bool MeasureExists(string measureName)
    {
      return NativeFMEGeometry->measureExists(measureName);
    }

    public bool DefaultMeasureExists()
    {
      return NativeFMEGeometry->measureExists("");
    }

    public void GetAttributeNames(StringCollection attributeNames)
    {
      NativeFMEGeometry->getAttributeNames(attributeNames);
    }

    public void RemoveAttributes(string regExp)
    {
      NativeFMEGeometry->removeAttributes(regExp);
    }

    public void CopyAttributesFromGeometry(IFMEOGeometry sourceGeometry, bool overwriteExisting, string regExp,
                                           string prefix)
    {
      // The source is null-checked and unwrapped first; overwriteExisting, regExp and prefix pass
      // to the native copy unchanged.
      NativeFMEGeometry->copyAttributesFromGeometry(NativeGeometry(sourceGeometry, "CopyAttributesFromGeometry"),
                                                    overwriteExisting, regExp, prefix);
    }

    public void CopyAttributesFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, string regExp,
                                          string prefix)
    {
      NativeFMEGeometry->copyAttributesFromFeature(NativeFeature(sourceFeature, "CopyAttributesFromFeature"),
                                                   overwriteExisting, regExp, prefix);
    }

    public void CopyAttributesToFeature(IFMEOFeature destFeature, bool overwriteExisting, string regExp, string prefix)
    {
      NativeFMEGeometry->copyAttributesToFeature(NativeFeature(destFeature, "CopyAttributesToFeature"),
                                                 overwriteExisting, regExp, prefix);
    }

    public bool GetAttribute(string attrName)
    {
      return NativeFMEGeometry->getAttribute(attrName);
    }

    public bool GetAttributeBoolean(string attrName)
    {
      return (bool)Attribute(attrName, FMEOAttributeType.Boolean);
    }

    public string GetAttributeString(string attrName)
    {
      return (string)Attribute(attrName, FMEOAttributeType.String);
    }

    public Int64 GetAttributeLong(string attrName)
    {
      return (Int64)Attribute(attrName, (FMEOAttributeType)13);
    }

    public UInt64 GetAttributeUnsignedLong(string attrName)
    {
      return (UInt64)Attribute(attrName, (FMEOAttributeType)14);
    }

    public Int32 GetAttributeInt(string attrName)
    {
      return (Int32)Attribute(attrName, FMEOAttributeType.Int32);
    }

    public UInt32 GetAttributeUnsignedInt(string attrName)
    {
      return (UInt32)Attribute(attrName, FMEOAttributeType.UInt32);
    }

    public Int16 GetAttributeShort(string attrName)
    {
      return (Int16)Attribute(attrName, FMEOAttributeType.Int16);
    }

    public UInt16 GetAttributeUnsignedShort(string attrName)
    {
      return (UInt16)Attribute(attrName, FMEOAttributeType.UInt16);
    }

    public double GetAttributeDouble(string attrName)
    {
      return (double)Attribute(attrName, FMEOAttributeType.Real64);
    }

    public float GetAttributeFloat(string attrName)
    {
      return (float)Attribute(attrName, FMEOAttributeType.Real32);
    }

    public void SetAttributeBoolean(string attrName, bool attrValue)
    {
      // Each typed setter passes a null encoding; only SetAttributeEncoded sends one.
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.Boolean, attrValue, null);
    }

    public void SetAttributeString(string attrName, string attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.String, attrValue, null);
    }

    public void SetAttributeLong(string attrName, Int64 attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, 13, attrValue, null);
    }

    public void SetAttributeUnsignedLong(string attrName, UInt64 attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, 14, attrValue, null);
    }

    public void SetAttributeInt(string attrName, Int32 attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.Int32, attrValue, null);
    }

    public void SetAttributeUnsignedInt(string attrName, UInt32 attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.UInt32, attrValue, null);
    }

    public void SetAttributeShort(string attrName, Int16 attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.Int16, attrValue, null);
    }

    public void SetAttributeUnsignedShort(string attrName, UInt16 attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.UInt16, attrValue, null);
    }

    public void SetAttributeDouble(string attrName, double attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.Real64, attrValue, null);
    }

    public void SetAttributeFloat(string attrName, float attrValue)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.Real32, attrValue, null);
    }

    public string GetAttributeEncoded(string attrName, string attrValueEncoding)
    {
      return (string)Attribute(attrName, FMEOAttributeType.EncodedString);
    }

    public void SetAttributeEncoded(string attrName, string attrValue, string attrValueEncoding)
    {
      NativeFMEGeometry->setAttribute(attrName, (int)FMEOAttributeType.EncodedString, attrValue, attrValueEncoding);
    }

    public FMEOAttributeType GetAttributeType(string attrName)
    {
      return (FMEOAttributeType)NativeFMEGeometry->getAttributeType(attrName);
    }

    public void GetAttributeNullMissingAndType(string attributeName, ref bool isNull, ref bool isMissing,
                                               ref FMEOAttributeType attributeType)
    {
      int type;
      // The caller's ref variables are passed to the native side as out parameters, so their
      // incoming values are ignored and overwritten. The native int type is then converted to
      // FMEOAttributeType.
      NativeFMEGeometry->getAttributeNullMissingAndType(attributeName, out isNull, out isMissing, out type);
      attributeType = (FMEOAttributeType)type;
    }

    public void CopyAttributeListFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting,
                                             StringCollection attrNames, string prefix)
    {
      // The name list is checked before the feature is unwrapped, so a null list throws even when
      // the feature is valid.
      if (attrNames == null)
      {
        throw new FMEOException(0, "CopyAttributeListFromFeature()");
      }
      NativeFMEGeometry->copyAttributeListFromFeature(NativeFeature(sourceFeature, "CopyAttributeListFromFeature"),
                                                      overwriteExisting, attrNames, prefix);
    }

    public string GetName(string encoding)
    {
      return NativeFMEGeometry->getName(encoding);
    }

    public void SetName(string newName, string encoding)
    {
      NativeFMEGeometry->setName(newName, encoding);
    }

    public void DeleteName()
    {
      NativeFMEGeometry->deleteName();
    }

    public string GetNameEncoding()
    {
      return NativeFMEGeometry->getNameEncoding();
    }

    public void CopyNameFromGeometry(IFMEOGeometry sourceGeometry)
    {
      NativeFMEGeometry->copyNameFromGeometry(NativeGeometry(sourceGeometry, "CopyNameFromGeometry"));
    }

    public void RemoveDefaultMeasure()
    {
      NativeFMEGeometry->removeMeasure("");
    }

    public double[] BoundingBox()
    {
      double[] box;
      // The native side supplies the array; a false result throws instead of returning it.
      Check(NativeFMEGeometry->boundingBox(out box));
      return box;
    }

    public double[] BoundingCube()
    {
      double[] cube;
      Check(NativeFMEGeometry->boundingCube(out cube));
      return cube;
    }

    public string GetAttributeEncoding(string attributeName)
    {
      string encoding;
      // Uses the same out-and-Check pattern: a failed lookup throws rather than returning an unset
      // encoding.
      Check(NativeFMEGeometry->getAttributeEncoding(attributeName, out encoding));
      return encoding;
    }

    public void SetAttributeNullWithType(string attributeName, FMEOAttributeType attributeType)
    {
      // Unlike the typed setters, the value passed is null and the type comes from the caller.
      NativeFMEGeometry->setAttribute(attributeName, (int)attributeType, null, null);
    }
  }
}
