using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOReader.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEOReader : IFMEOReader
  {
    #region Accessors and Mutators (Internal)--------------------------------------
    
    /// <summary>
    /// Pointer to the native reader object.
    /// </summary>
    unsafe internal fme.v1_1.IUniversalReader*  NativeFMEReader
    {
      get
      {
        return this.fmeReader_;
      }
    }
    
    /// .NET sucks at callbacks so the reader never actually calls .NET code
    /// It calls C++ code that then handles calling .NET code
    internal static FMEO_ReaderCallbackFunc  ReaderCallbackFunc
    {
      get
      {
        // The delegate lives in a static field so one instance serves all readers and is not
        // collected while native code holds it.
        return FMEOReader.dotNetCallBack_;
      }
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

    #region IFMEOReader Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) releases native resources before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the wrapper reachable until the release above is complete.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    
    // This is the .NET delegate representation of the callbackfunc
    private static FMEO_ReaderCallbackFunc dotNetCallBack_ = null;
    /// <summary>
    /// The session the native reader was created against.
    /// </summary>
    private FMEOSession      dotNetSession_;

    unsafe private fme.v1_1.IUniversalReader* fmeReader_;

    #endregion
  }

  internal sealed unsafe partial class FMEOReader
  {
    internal FMEOReader(FMEOSession session, fme.v1_1.IUniversalReader* fmeReader)
    {
      dotNetSession_ = session;
      fmeReader_ = fmeReader;
    }

    public void Open(string datasetName, StringCollection parameters) { throw new NotImplementedException(); }
    public void Abort() { throw new NotImplementedException(); }
    public void Close() { throw new NotImplementedException(); }
    public void FlushCachedGeometries() { throw new NotImplementedException(); }
    public bool Read(IFMEOFeature feature) { throw new NotImplementedException(); }
    public bool ReadSchema(IFMEOFeature schemaFeature) { throw new NotImplementedException(); }
    public void SetConstraints(IFMEOFeature feature) { throw new NotImplementedException(); }
    public bool GetProperties(string property, StringCollection values) { throw new NotImplementedException(); }
    public void SetSchema(IFMEOFeature feature) { throw new NotImplementedException(); }
    public void SetCachingCallback(FMEO_ReaderCallbackFunc func, int frequency) { throw new NotImplementedException(); }

    private void dispose()
    {
      Native.Destroy(fmeReader_);
      dotNetSession_.RemoveReaderRef(this);
      fmeReader_ = null;
    }
  }
}
