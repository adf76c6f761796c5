using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOLogFile.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed unsafe class FMEOLogFile : IFMEOLogFile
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

    internal unsafe FMEOLogFile(FMEOSession session, fme.v1_1.ILogFile* fmeLogFile)
    {
      dotNetSession_ = session;
      fmeLogFile_ = fmeLogFile;
    }

    public string FileName
    {
      get
      {
        return fmeLogFile_->fileName();
      }
    }

    public void LogMessage(int messageNumber, FMEOMessageLevel severity)
    {
      LogMessage(messageNumber, null, severity);
    }

    public void LogMessage(int messageNumber, StringCollection messageParameters, FMEOMessageLevel severity)
    {
      fmeLogFile_->logMessage(messageNumber, messageParameters, (fme.v1_1.MsgLevel)severity);
    }

    public void LogFeature(IFMEOFeature feature, FMEOMessageLevel severity, int maxCoordinates)
    {
      fmeLogFile_->logFeature(FMEOGeometryBase.NativeFeature(feature, "LogFeature"), (fme.v1_1.MsgLevel)severity,
                              maxCoordinates);
    }

    public void LogMessageString(string message, FMEOMessageLevel severity)
    {
      fmeLogFile_->logMessageString(message, (fme.v1_1.MsgLevel)severity);
    }

    public void ActivityMessage(string message)
    {
      LogMessageString(message, FMEOMessageLevel.StatusReport);
    }

    public void SetFileName(string fileName, bool append)
    {
      if (!fmeLogFile_->setFileName(fileName, append))
        throw dotNetSession_.NativeError();
    }

    public void HoldMessages(bool holdMessages)
    {
      fmeLogFile_->holdMessages(holdMessages);
    }

    public void GetHeldMessages(StringCollection messages)
    {
      fmeLogFile_->getHeldMessages(messages);
    }

    public bool allowDuplicateMessages
    {
      get
      {
        return fmeLogFile_->allowDuplicateMessages();
      }
      set
      {
        fmeLogFile_->setAllowDuplicateMessages(value);
      }
    }

    public void Silent(bool silent)
    {
      fmeLogFile_->silent(silent);
    }

    public string GetMessage(int messageNumber, StringCollection messageParameters)
    {
      return fmeLogFile_->getMessage(messageNumber, messageParameters);
    }

    public void SetCallBack(FMEO_LogCallbackFunc func)
    {
      dotNetCallBack_ = func;
      fmeLogFile_->setCallBack(func != null);
    }
  }
}
