// Stand-in for the native engine's attribute store, which features and geometries share.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace fme.v1_1
{
  /// <summary>
  /// One attribute: its text, its type (the FMEOAttributeType numbers; 13 and 14 are the
  /// stand-in's own for 64-bit signed and unsigned integers), its encoding and whether it is null.
  /// </summary>
  internal sealed class AttributeValue
  {
    public string Name;
    public int Type;
    public string Value;
    public string Encoding;
    public bool IsNull;
  }

  /// <summary>
  /// Attributes in the order they were first set.
  /// </summary>
  internal sealed class AttributeStore
  {
    internal const int Int64Type = 13;
    internal const int UInt64Type = 14;

    public List<AttributeValue> Values = new List<AttributeValue>();

    internal AttributeValue Find(string name)
    {
      return Values.Find(v => v.Name == name);
    }

    /// <summary>
    /// Sets a value of the given type; a null value makes a null attribute of that type.
    /// </summary>
    internal void Set(string name, int type, object value, string encoding = null)
    {
      AttributeValue attribute = Find(name);
      if (attribute == null)
      {
        attribute = new AttributeValue { Name = name };
        Values.Add(attribute);
      }
      attribute.Type = type;
      attribute.IsNull = value == null;
      attribute.Encoding = encoding;
      attribute.Value = value is bool ? ((bool)value ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    internal bool Remove(string name)
    {
      return Values.RemoveAll(v => v.Name == name) > 0;
    }

    internal List<string> Names()
    {
      return Values.ConvertAll(v => v.Name);
    }

    /// <summary>
    /// Gives the value converted to the .NET type of an FMEOAttributeType number. A missing
    /// attribute, or text that is no value of that type, fails with a message.
    /// </summary>
    internal bool Get(string name, int type, out object value)
    {
      value = null;
      AttributeValue attribute = Find(name);
      if (attribute == null || attribute.IsNull)
        return Native.Fail("Attribute '" + name + "' is " + (attribute == null ? "missing" : "null"));
      Type target = ClrType(type);
      if (target == typeof(string))
      {
        value = attribute.Value;
        return true;
      }
      string text = attribute.Value.Trim();
      if (target == typeof(bool))
      {
        decimal number;
        if (text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase))
          value = true;
        else if (text.Equals("false", StringComparison.OrdinalIgnoreCase) || text.Equals("no", StringComparison.OrdinalIgnoreCase))
          value = false;
        else if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
          value = number != 0;
        else
          return Native.Fail("Attribute '" + name + "' value '" + attribute.Value + "' is not a boolean");
        return true;
      }
      if (text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("false", StringComparison.OrdinalIgnoreCase))
        text = text.Length == 4 ? "1" : "0";
      try
      {
        if (target == typeof(float) || target == typeof(double))
          value = Convert.ChangeType(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), target, CultureInfo.InvariantCulture);
        else
          value = Convert.ChangeType(decimal.Truncate(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture)), target, CultureInfo.InvariantCulture);
        return true;
      }
      catch (Exception e) when (e is FormatException || e is OverflowException)
      {
        return Native.Fail("Attribute '" + name + "' value '" + attribute.Value + "' is not a " + target.Name);
      }
    }

    /// <summary>
    /// The .NET type that holds values of an attribute type number.
    /// </summary>
    internal static Type ClrType(int type)
    {
      switch (type)
      {
        case 1: return typeof(bool);
        case 2: return typeof(sbyte);
        case 3: return typeof(byte);
        case 4: return typeof(short);
        case 5: return typeof(ushort);
        case 6: return typeof(int);
        case 7: return typeof(uint);
        case 8: return typeof(float);
        case 9:
        case 10: return typeof(double);
        case Int64Type: return typeof(long);
        case UInt64Type: return typeof(ulong);
        default: return typeof(string);
      }
    }

    /// <summary>
    /// Copies the attributes whose names match regExp (all when it is null or empty) into another
    /// store, each under prefix + name; an attribute the destination has is replaced only when
    /// overwrite is true.
    /// </summary>
    internal void CopyTo(AttributeStore destination, bool overwrite, string regExp, string prefix)
    {
      Regex match = string.IsNullOrEmpty(regExp) ? null : new Regex(regExp);
      foreach (AttributeValue attribute in Values.ToArray())
      {
        if (match != null && !match.IsMatch(attribute.Name))
          continue;
        string name = (prefix ?? "") + attribute.Name;
        if (!overwrite && destination.Find(name) != null)
          continue;
        destination.Set(name, attribute.Type, attribute.IsNull ? null : attribute.Value, attribute.Encoding);
      }
    }
  }
}
