using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOWriter.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEOWriter : IFMEOWriter
  {
    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native writer object.
    /// </summary>
    unsafe internal fme.v1_1.IUniversalWriter*  NativeFMEWriter
    {
      get
      {
        return this.fmeWriter_;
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
      // Only a true release argument triggers cleanup.
      if(release)
        dispose();
    }

    #endregion

    #region IFMEOWriter Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) releases before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive stops the collector reclaiming this wrapper during the native release.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Data Members-----------------------------------------------

    /// <summary>
    /// The session the native writer was created against.
    /// </summary>
    private FMEOSession      dotNetSession_;
    unsafe private fme.v1_1.IUniversalWriter* fmeWriter_;

    #endregion
  }

  internal sealed unsafe partial class FMEOWriter
  {
    internal FMEOWriter(FMEOSession session, fme.v1_1.IUniversalWriter* fmeWriter)
    {
      dotNetSession_ = session;
      fmeWriter_ = fmeWriter;
    }

    public void Open(string datasetName, StringCollection parameters)
    {
      if (!fmeWriter_->open(datasetName, parameters))
      {
        throw dotNetSession_.NativeError();
      }
    }

    public void Abort()
    {
      fmeWriter_->abort();
    }

    public void Close()
    {
      fmeWriter_->close();
    }

    public void Write(IFMEOFeature feature)
    {
      if (!fmeWriter_->write(FMEOGeometryBase.NativeFeature(feature, "Write")))
      {
        throw dotNetSession_.NativeError();
      }
    }

    public void AddSchema(IFMEOFeature schemaFeature)
    {
      fmeWriter_->addSchema(FMEOGeometryBase.NativeFeature(schemaFeature, "AddSchema"));
    }

    public void StartTransaction()
    {
      fmeWriter_->startTransaction();
    }

    public void CommitTransaction()
    {
      fmeWriter_->commitTransaction();
    }

    public void RollbackTransaction()
    {
      fmeWriter_->rollbackTransaction();
    }

    public void GetSchemaFeatures(IFMEOFeatureVector schemaFeatures)
    {
      if (schemaFeatures == null)
      {
        throw new FMEOException(0, "GetSchemaFeatures()");
      }
      using (FMEOReader reader = new FMEOReader(dotNetSession_, fmeWriter_->schemaReader()))
      {
        reader.AppendSchemaFeatures(schemaFeatures);
      }
    }

    private void dispose()
    {
      Native.Destroy(fmeWriter_);
      dotNetSession_.RemoveWriterRef(this);
      fmeWriter_ = null;
    }
  }
}
