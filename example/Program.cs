using System;
using System.Collections.Specialized;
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

    session.Dispose();
  }
}
