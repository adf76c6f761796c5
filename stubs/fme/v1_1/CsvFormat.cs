// Stand-in for the native engine's formats: the one format it knows (CSV), and the session's schema, property and format-guessing calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace fme.v1_1
{
  internal unsafe partial struct ISession
  {
    /// <summary>
    /// A reader whose schema features are those of the dataset the schema file names, after its
    /// macros (NAME VALUE pairs) replace $(NAME); the prefix goes before each feature type.
    /// </summary>
    public IUniversalReader* schemaReader(StringCollection macros, string prefix, string schemaFile)
    {
      if (!File.Exists(schemaFile))
      {
        Native.Fail("Schema file '" + schemaFile + "' not found");
        return null;
      }
      string dataset = File.ReadAllText(schemaFile).Trim();
      for (int i = 0; macros != null && i + 1 < macros.Count; i += 2)
        dataset = dataset.Replace("$(" + macros[i] + ")", macros[i + 1]);
      ReaderState reader = new ReaderState(CsvFormat.Name, false, null);
      if (!reader.Open(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(schemaFile)), dataset)))
        return null;
      reader.Schemas.ForEach(s => s.FeatureType = prefix + s.FeatureType);
      return Native.Create<IUniversalReader>(reader);
    }

    /// <summary>
    /// FORMATS gives the format names; a format name gives its properties as name, value pairs.
    /// </summary>
    public void getProperties(string category, StringCollection values)
    {
      if (category == "FORMATS")
        values.Add(CsvFormat.Name);
      else if (CsvFormat.Known(category))
        values.AddRange(CsvFormat.Properties);
    }

    public string guessFormat(string fileName) { return CsvFormat.Guess(fileName); }
  }

  /// <summary>
  /// The CSV format: the first line names the columns, each later line is a feature.
  /// </summary>
  internal static class CsvFormat
  {
    internal const string Name = "CSV";
    internal const int StringType = 11;

    internal static readonly string[] Properties =
      { "SHORT_NAME", Name, "LONG_NAME", "Comma Separated Values", "EXTENSIONS", "*.csv", "DIRECTION", "BOTH", "DATASET_TYPE", "FILE" };

    /// <summary>
    /// Attribute type names, indexed by their FMEOAttributeType numbers (13, 14: 64-bit integers).
    /// </summary>
    internal static readonly string[] TypeNames =
      { "undefined", "boolean", "int8", "uint8", "int16", "uint16", "int32", "uint32", "real32", "real64", "real80", "string", "encoded_string", "int64", "uint64" };

    internal static bool Known(string format)
    {
      return string.Equals(format, Name, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Fails with a message for a format the stand-in does not know.
    /// </summary>
    internal static bool Check(string format)
    {
      return Known(format) || Native.Fail("Unknown format '" + format + "': the stand-in engine knows only " + Name);
    }

    internal static string Guess(string fileName)
    {
      return string.Equals(Path.GetExtension(fileName), ".csv", StringComparison.OrdinalIgnoreCase) ? Name : "";
    }

    /// <summary>
    /// The values of the format's properties: short name, long name, extensions, direction, and
    /// with extended the dataset type.
    /// </summary>
    internal static string[] Info(bool extended)
    {
      return Properties.Where((p, i) => i % 2 == 1).Take(extended ? 5 : 4).ToArray();
    }

    internal static bool IsX(string column) { return column.Equals("x", StringComparison.OrdinalIgnoreCase); }
    internal static bool IsY(string column) { return column.Equals("y", StringComparison.OrdinalIgnoreCase); }

    internal static List<string> Split(string line)
    {
      List<string> fields = new List<string>();
      StringBuilder field = new StringBuilder();
      bool quoted = false;
      for (int i = 0; i < line.Length; i++)
      {
        char c = line[i];
        if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
          field.Append(line[++i]);
        else if (c == '"')
          quoted = !quoted;
        else if (c == ',' && !quoted)
        {
          fields.Add(field.ToString());
          field.Clear();
        }
        else
          field.Append(c);
      }
      fields.Add(field.ToString());
      return fields;
    }

    internal static string Join(IEnumerable<string> fields)
    {
      return string.Join(",", fields.Select(f => f.IndexOfAny(new[] { ',', '"' }) < 0 ? f : "\"" + f.Replace("\"", "\"\"") + "\""));
    }

    internal static string Number(double value) { return value.ToString("R", CultureInfo.InvariantCulture); }

    /// <summary>
    /// A field's number; NaN when it holds none.
    /// </summary>
    internal static double Parse(string field)
    {
      double value;
      return double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
    }
  }
}
