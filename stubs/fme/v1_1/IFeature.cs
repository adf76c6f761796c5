// Stand-in for the native engine's feature: its type, attributes, geometry and coordinate system.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  internal unsafe partial struct IFeature
  {
    private FeatureState S { get { return (FeatureState)Native.Target(data); } }

    public string getFeatureType() { return S.FeatureType; }
    public void setFeatureType(string featureType) { S.FeatureType = featureType ?? ""; }
    public string getCoordSys() { return S.CoordinateSystem; }
    public void setCoordSys(string coordSys) { S.CoordinateSystem = coordSys ?? ""; }

    public void setAttribute(string name, int type, object value, string encoding) { S.Attributes.Set(name, type, value, encoding); }
    public bool getAttribute(string name, int type, out object value) { return S.Attributes.Get(name, type, out value); }
    public bool attributeExists(string name) { return S.Attributes.Find(name) != null; }
    public void getAllAttributeNames(StringCollection names) { names.AddRange(S.Attributes.Names().ToArray()); }

    public void removeAttribute(string name)
    {
      S.Attributes.Remove(name);
      S.Sequence.Remove(name);
    }

    public int getAttributeType(string name)
    {
      AttributeValue attribute = S.Attributes.Find(name);
      return attribute == null ? 0 : attribute.Type;
    }

    public void getAttributeNullMissingAndType(string name, ref bool isNull, ref bool isMissing, ref int type)
    {
      AttributeValue attribute = S.Attributes.Find(name);
      isMissing = attribute == null;
      isNull = !isMissing && attribute.IsNull;
      type = isMissing ? 0 : attribute.Type;
    }

    public bool getAttributeEncoding(string name, out string encoding)
    {
      AttributeValue attribute = S.Attributes.Find(name);
      encoding = attribute == null ? null : attribute.Encoding ?? "";
      return attribute != null || Native.Fail("Attribute '" + name + "' is missing");
    }

    public void setSequencedAttribute(string name, string value)
    {
      S.Attributes.Set(name, 11, value);
      if (!S.Sequence.Contains(name))
        S.Sequence.Add(name);
    }

    public void getSequencedAttributeList(StringCollection names) { names.AddRange(S.Sequence.ToArray()); }

    /// <summary>
    /// A list attribute is kept as its elements name{0}, name{1}, ...; the name may end in "{}".
    /// </summary>
    public void setListAttribute(string name, StringCollection values)
    {
      removeListAttribute(name);
      for (int i = 0; i < values.Count; i++)
        S.Attributes.Set(ListName(name) + "{" + i + "}", 11, values[i]);
    }

    public bool getListAttribute(string name, StringCollection values)
    {
      object value;
      int i = 0;
      for (; S.Attributes.Find(ListName(name) + "{" + i + "}") != null; i++)
      {
        S.Attributes.Get(ListName(name) + "{" + i + "}", 11, out value);
        values.Add((string)value);
      }
      return i > 0;
    }

    public void removeListAttribute(string name)
    {
      Regex element = new Regex("^" + Regex.Escape(ListName(name)) + @"\{\d+\}");
      foreach (string found in S.Attributes.Names().Where(n => element.IsMatch(n)))
        removeAttribute(found);
    }

    private static string ListName(string name)
    {
      return name.EndsWith("{}") ? name.Substring(0, name.Length - 2) : name;
    }

    public void clone(IFeature* destination) { Native.State<FeatureState>(destination).CopyFrom(Native.Copy(S)); }

    /// <summary>
    /// Copies the attributes into another feature: all of them in place of its own (replace), or
    /// under prefix + name, keeping the ones it has.
    /// </summary>
    public void copyAttributes(IFeature* destination, bool replace, string prefix)
    {
      FeatureState other = Native.State<FeatureState>(destination);
      if (replace)
        other.Attributes = new AttributeStore();
      S.Attributes.CopyTo(other.Attributes, replace, null, prefix);
    }

    public void resetFeature() { S.CopyFrom(new FeatureState()); }
  }

  internal sealed class FeatureState : NativeState
  {
    public string FeatureType = "";
    public AttributeStore Attributes = new AttributeStore();
    public GeometryState Geometry = new NullState();
    public string CoordinateSystem = "";
    public List<string> Sequence = new List<string>();

    internal FeatureState CopyFrom(FeatureState other)
    {
      FeatureType = other.FeatureType;
      Attributes = other.Attributes;
      Geometry = other.Geometry;
      CoordinateSystem = other.CoordinateSystem;
      Sequence = other.Sequence;
      return this;
    }
  }
}
