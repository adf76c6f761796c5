// Stand-in for the native engine's licence manager, which stands for a licence server and always refuses.
using System.Collections.Specialized;

namespace fme.v1_1
{
  /// <summary>
  /// Nothing is licensed: every check is false, every property empty (a licence property unknown,
  /// "-1"), every list empty, the process count 0, the worker process count -1 (failure), and a
  /// licence file is refused.
  /// </summary>
  internal unsafe partial struct ILicenseManager
  {
    /// <summary>
    /// The code ValidateLicenseFile gives: the stand-in validates no licence file.
    /// </summary>
    private const int Refused = -1;

    public bool isReaderLicensed(string readerName) { return false; }
    public string getReaderLicenseProperty(string readerName, string property) { return ""; }
    public bool isWriterLicensed(string writerName) { return false; }
    public string getWriterLicenseProperty(string writerName, string property) { return ""; }
    public bool isFunctionLicensed(string functionName) { return false; }
    public string getFunctionLicenseProperty(string functionName, string property) { return ""; }
    public bool isFactoryLicensed(string factoryName) { return false; }
    public string getFactoryLicenseProperty(string factoryName, string property) { return ""; }
    public string get3rdLicenseProperty(string licenseFileName, int vendorID, int vendorRegKey, string property) { return ""; }
    public bool getAllFormats(StringCollection formats) { return Refuse(formats); }
    public bool getAllFunctions(StringCollection functions) { return Refuse(functions); }
    public bool getAllFactories(StringCollection factories) { return Refuse(factories); }
    public int getMaxFMEProcesses() { return 0; }
    public int getMaxFMEWorkerProcesses() { return -1; }
    public int validateLicenseFile(string licenseFilePath) { return Refused; }
    public bool hasBaseCapability(string capability) { return false; }
    public string getLicenseProperty(string property) { return "-1"; }
    public bool isAppLicensed(string appName) { return false; }
    public string getAppLicenseProperty(string appName, string property) { return ""; }
    public string getLicenseType() { return "unknown"; }

    /// <summary>
    /// A list query: the list is cleared and the server refuses it.
    /// </summary>
    private static bool Refuse(StringCollection list)
    {
      list.Clear();
      return Native.Fail("The licence server refused the request");
    }
  }

  internal sealed class LicenseManagerState : NativeState
  {
  }
}
