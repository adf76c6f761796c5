using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOLicenseManager.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed class FMEOLicenseManager : IFMEOLicenseManager
  {
    #region Accessors and Mutators (Internal)--------------------------------------
    
    /// <summary>
    /// Pointer to the native license mgr object.
    /// </summary>
    unsafe internal fme.v1_1.ILicenseManager * NativeFMELicenseManager
    {
      get
      {
        return this.fmeLicenseManager_;
      }
    }
    #endregion
    
    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Empty body, so disposal frees no native license manager.
    /// </summary>
    private void dispose()
    {
    }

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    protected void Dispose(bool release)
    {
      // Only a true release argument triggers the (empty) cleanup.
      if(release) {
        dispose();
      }
    }

    #endregion

    #region FMEOLicenseManager Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the wrapper reachable until Dispose returns.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    private FMEOSession      dotNetSession_;

    unsafe private fme.v1_1.ILicenseManager * fmeLicenseManager_;
    #endregion

    internal unsafe FMEOLicenseManager(FMEOSession session, fme.v1_1.ILicenseManager* fmeLicenseManager)
    {
      dotNetSession_ = session;
      fmeLicenseManager_ = fmeLicenseManager;
    }

    public bool IsReaderLicensed(string readerName) { throw new NotImplementedException(); }
    public string GetReaderLicenseProperty(string readerName, string property) { throw new NotImplementedException(); }
    public bool IsWriterLicensed(string writerName) { throw new NotImplementedException(); }
    public string GetWriterLicenseProperty(string writerName, string property) { throw new NotImplementedException(); }
    public bool IsFunctionLicensed(string functionName) { throw new NotImplementedException(); }
    public string GetFunctionLicenseProperty(string functionName, string property) { throw new NotImplementedException(); }
    public bool IsFactoryLicensed(string factoryName) { throw new NotImplementedException(); }
    public string GetFactoryLicenseProperty(string factoryName, string property) { throw new NotImplementedException(); }
    public string Get3rdLicenseProperty(string licenseFileName, int vendorID, int vendorRegKey, string property) { throw new NotImplementedException(); }
    public bool GetAllFormats(StringCollection formats) { throw new NotImplementedException(); }
    public bool GetAllFunctions(StringCollection functions) { throw new NotImplementedException(); }
    public bool GetAllFactories(StringCollection factories) { throw new NotImplementedException(); }
    public int GetMaxFMEProcesses() { throw new NotImplementedException(); }
    public int GetMaxFMEWorkerProcesses() { throw new NotImplementedException(); }
    public int ValidateLicenseFile(string licenseFilePath) { throw new NotImplementedException(); }
    public bool HasBaseCapability(string capability) { throw new NotImplementedException(); }
    public string GetLicenseProperty(string property) { throw new NotImplementedException(); }
    public bool IsAppLicensed(string appName) { throw new NotImplementedException(); }
    public string GetAppLicenseProperty(string appName, string property) { throw new NotImplementedException(); }
    public string GetLicenseType() { throw new NotImplementedException(); }
  }
}
