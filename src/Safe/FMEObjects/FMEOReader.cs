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

    public void Open(string datasetName, StringCollection parameters)
    {
      if (!fmeReader_->open(datasetName, parameters))
      {
        throw dotNetSession_.NativeError();
      }
    }

    public void Abort()
    {
      fmeReader_->abort();
    }

    public void Close()
    {
      fmeReader_->close();
    }

    public void FlushCachedGeometries()
    {
      fmeReader_->flushCachedGeometries();
    }

    public bool Read(IFMEOFeature feature)
    {
      return fmeReader_->read(FMEOGeometryBase.NativeFeature(feature, "Read"));
    }

    public bool ReadSchema(IFMEOFeature schemaFeature)
    {
      return fmeReader_->readSchema(FMEOGeometryBase.NativeFeature(schemaFeature, "ReadSchema"));
    }

    public void SetConstraints(IFMEOFeature feature)
    {
      if (!fmeReader_->setConstraints(FMEOGeometryBase.NativeFeature(feature, "SetConstraints")))
      {
        throw dotNetSession_.NativeError();
      }
    }

    public bool GetProperties(string property, StringCollection values)
    {
      return fmeReader_->getProperties(property, values);
    }

    public void SetSchema(IFMEOFeature feature)
    {
      if (!fmeReader_->setSchema(FMEOGeometryBase.NativeFeature(feature, "SetSchema")))
      {
        throw dotNetSession_.NativeError();
      }
    }

    public void SetCachingCallback(FMEO_ReaderCallbackFunc func, int frequency)
    {
      dotNetCallBack_ = func;
      fmeReader_->setCachingCallback(frequency);
    }

    /// <summary>
    /// Appends each schema feature still to be read to the vector (the session's and the
    /// writer's schema features come through a reader).
    /// </summary>
    internal void AppendSchemaFeatures(IFMEOFeatureVector schemaFeatures)
    {
      IFMEOFeature feature;
      while (ReadSchema(feature = dotNetSession_.CreateFeature()))
      {
        schemaFeatures.Append(feature);
      }
      feature.Dispose();
    }

    private void dispose()
    {
      Native.Destroy(fmeReader_);
      dotNetSession_.RemoveReaderRef(this);
      fmeReader_ = null;
    }
  }
}
