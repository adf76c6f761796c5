/*
 * Answers licensing questions about readers, writers, functions, factories, apps and third-party
 * license files by forwarding each call to a native license manager pointer. No result is checked:
 * booleans, strings and counts come straight back, and the collection getters fill the caller's
 * StringCollection and return the native flag. Disposal releases nothing and leaves the pointer
 * set.
 */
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
    /// Empty, so disposing the wrapper leaves fmeLicenseManager_ unchanged.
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
      // KeepAlive keeps the wrapper reachable through the end of Dispose.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    /// <summary>
    /// Stored by the constructor alongside the native pointer.
    /// </summary>
    private FMEOSession      dotNetSession_;

    /// <summary>
    /// Dereferenced by every query below without a null check.
    /// </summary>
    unsafe private fme.v1_1.ILicenseManager * fmeLicenseManager_;
    #endregion

    /// <summary>
    /// Keeps both references exactly as given.
    /// </summary>
    internal unsafe FMEOLicenseManager(FMEOSession session, fme.v1_1.ILicenseManager* fmeLicenseManager)
    {
      dotNetSession_ = session;
      fmeLicenseManager_ = fmeLicenseManager;
    }

    public unsafe bool IsReaderLicensed(string readerName)
    {
      // Each Is*Licensed query has a matching Get*LicenseProperty that takes the same name plus a
      // property key and returns a string.
      return fmeLicenseManager_->isReaderLicensed(readerName);
    }

    public unsafe string GetReaderLicenseProperty(string readerName, string property)
    {
      return fmeLicenseManager_->getReaderLicenseProperty(readerName, property);
    }

    public unsafe bool IsWriterLicensed(string writerName)
    {
      return fmeLicenseManager_->isWriterLicensed(writerName);
    }

    public unsafe string GetWriterLicenseProperty(string writerName, string property)
    {
      return fmeLicenseManager_->getWriterLicenseProperty(writerName, property);
    }

    public unsafe bool IsFunctionLicensed(string functionName)
    {
      return fmeLicenseManager_->isFunctionLicensed(functionName);
    }

    public unsafe string GetFunctionLicenseProperty(string functionName, string property)
    {
      return fmeLicenseManager_->getFunctionLicenseProperty(functionName, property);
    }

    public unsafe bool IsFactoryLicensed(string factoryName)
    {
      return fmeLicenseManager_->isFactoryLicensed(factoryName);
    }

    public unsafe string GetFactoryLicenseProperty(string factoryName, string property)
    {
      return fmeLicenseManager_->getFactoryLicenseProperty(factoryName, property);
    }

    public unsafe string Get3rdLicenseProperty(string licenseFileName, int vendorID, int vendorRegKey, string property)
    {
      // The license file name, vendorID and vendorRegKey go through unchanged as a string and two
      // ints.
      return fmeLicenseManager_->get3rdLicenseProperty(licenseFileName, vendorID, vendorRegKey, property);
    }

    public unsafe bool GetAllFormats(StringCollection formats)
    {
      // Fills formats and returns the native flag; a false result is not turned into an exception.
      return fmeLicenseManager_->getAllFormats(formats);
    }

    public unsafe bool GetAllFunctions(StringCollection functions)
    {
      return fmeLicenseManager_->getAllFunctions(functions);
    }

    public unsafe bool GetAllFactories(StringCollection factories)
    {
      return fmeLicenseManager_->getAllFactories(factories);
    }

    public unsafe int GetMaxFMEProcesses()
    {
      // Returns the native count unchanged; there is no clamping or validation here.
      return fmeLicenseManager_->getMaxFMEProcesses();
    }

    public unsafe int GetMaxFMEWorkerProcesses()
    {
      return fmeLicenseManager_->getMaxFMEWorkerProcesses();
    }

    public unsafe int ValidateLicenseFile(string licenseFilePath)
    {
      // Returns the native int as is, with no mapping to an enum or exception.
      return fmeLicenseManager_->validateLicenseFile(licenseFilePath);
    }

    public unsafe bool HasBaseCapability(string capability)
    {
      return fmeLicenseManager_->hasBaseCapability(capability);
    }

    public unsafe string GetLicenseProperty(string property)
    {
      return fmeLicenseManager_->getLicenseProperty(property);
    }

    public unsafe bool IsAppLicensed(string appName)
    {
      return fmeLicenseManager_->isAppLicensed(appName);
    }

    public unsafe string GetAppLicenseProperty(string appName, string property)
    {
      return fmeLicenseManager_->getAppLicenseProperty(appName, property);
    }

    public unsafe string GetLicenseType()
    {
      // Returns the native string with no conversion.
      return fmeLicenseManager_->getLicenseType();
    }
  }
}
