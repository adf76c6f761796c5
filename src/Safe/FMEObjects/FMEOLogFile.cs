using System;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOLogFile.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed class FMEOLogFile : IFMEOLogFile
  {
    #region Accessors and Mutators (Internal)--------------------------------------
    
    /// <summary>
    /// Pointer to the native log file object.
    /// </summary>
    unsafe internal fme.v1_1.ILogFile*  NativeFMELogFile
    {
      get
      {
        return this.fmeLogFile_;
      }
    }
    
    /// .NET sucks at callbacks so the logFile never actually calls .NET code
    /// It calls C++ code that then handles calling .NET code
    internal static FMEO_LogCallbackFunc  LogCallbackFunc
    {
      get
      {
        // Static delegate shared by all log files; it stays referenced so native code can keep
        // calling it.
        return FMEOLogFile.dotNetCallBack_;
      }
    }
    
    #endregion
    
    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Empty body, so disposing a log file releases nothing native.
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

    #region IFMEOLogFile Implementation (Public)-----------------------------------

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
    
    // This is the .NET delegate representation of the callbackfunc
    private static FMEO_LogCallbackFunc dotNetCallBack_ = null;
    private FMEOSession      dotNetSession_;


    unsafe private fme.v1_1.ILogFile* fmeLogFile_;
    #endregion
  }
}
