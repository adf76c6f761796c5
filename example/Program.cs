/*
 * Demonstrates the API end to end. A session is created and initialised first, because every
 * writer, reader and feature comes from it. A setting is stored and read back, then two point
 * features are written to a temporary CSV file, read back and printed with their attributes.
 * Finally the file is deleted and the session is disposed last.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;

class Program
{
  static void Main()
  {
    IFMEOSession session = FMEObjects.CreateSession();
    session.Init(null);
    Console.WriteLine("Engine version: " + session.FmeVersion);
    Console.WriteLine("Build number:   " + session.FmeBuildNumber);

    session.UpdateSettings("EXAMPLE_SETTING", "kept value");
    StringCollection values = new StringCollection();
    session.GetSettings("EXAMPLE_SETTING", values);
    foreach (string value in values)
    {
      Console.WriteLine("EXAMPLE_SETTING = " + value);
    }

    // Two features written to a CSV file, then read back.
    string dataset = Path.Combine(Path.GetTempPath(), "example_cities.csv");
    IFMEOWriter writer = session.CreateWriter("CSV", null);
    writer.Open(dataset, null);
    string[] cities = { "Vancouver", "Surrey" };
    double[] longitudes = { -123.12, -122.85 }, latitudes = { 49.28, 49.19 };
    for (int i = 0; i < cities.Length; i++)
    {
      IFMEOFeature city = session.CreateFeature();
      city.SetStringAttribute("name", cities[i]);
      city.Add2DCoordinate(longitudes[i], latitudes[i]);
      writer.Write(city);
    }
    writer.Close();

    IFMEOReader reader = session.CreateReader("CSV", false, null);
    reader.Open(dataset, null);
    IFMEOFeature feature = session.CreateFeature();
    // The same feature object is passed to every Read call rather than a new one per record, and
    // the loop stops once Read returns false.
    while (reader.Read(feature))
    {
      // A new collection is made for each feature, so names gathered for an earlier record are not
      // printed again.
      StringCollection names = new StringCollection();
      feature.GetAllAttributeNames(names);
      Console.Write("Read a " + feature.FeatureType + " feature:");
      foreach (string name in names)
      {
        Console.Write(" " + name + "=" + feature.GetStringAttribute(name));
      }
      Console.WriteLine();
    }
    reader.Close();
    File.Delete(dataset);

    session.Dispose();
  }
}
