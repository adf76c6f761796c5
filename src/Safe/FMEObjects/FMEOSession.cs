/*
 * Wraps a native session and acts as factory and registry for everything made from it. Each Create
 * method asks the native session for an object, wraps it, and records the wrapper in a table for
 * its kind, keyed by the wrapper itself. Managers such as the log file or geometry tools are made
 * on first request and then reused. NativeError turns the session's last error into an exception.
 * DestroyNative disposes registered wrappers, then managers, then the native session.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
internal sealed unsafe partial class FMEOSession
  {
  internal FMEOSession(fme.v1_1.ISession* fmeSession)
    {
    fmeSession_               = fmeSession;
    // Every table is created here, so registration in a Create method and the walk in
    // DestroyNative never meet a null table.
    readerHash_               = new Hashtable();
    writerHash_               = new Hashtable();
    dialogHash_               = new Hashtable();
    featureVectorHash_        = new Hashtable();
    featureHash_              = new Hashtable();
    pipelineHash_             = new Hashtable();
    spatialIndexHash_         = new Hashtable();
    rectangleHash_            = new Hashtable();
    rectangleVectorHash_      = new Hashtable();
    featureVectorOnDiskHash_  = new Hashtable();
    workspaceRunnerHash_      = new Hashtable();
    }

  /// <summary>
  /// The message that the last failing native call left on the native session.
  /// </summary>
  internal FMEOException NativeError()
    {
    // Builds the exception without throwing it; callers write throw NativeError().
    return new FMEOException(fmeSession_->getLastError());
    }

  public void Init(StringCollection directives)
    {
    if (!fmeSession_->init(directives))
      {
      throw NativeError();
      }
    }

  public string FmeVersion
    {
    get
      {
      return fmeSession_->fmeVersion();
      }
    }

  public string FmeHome
    {
    get
      {
      return fmeSession_->fmeHome();
      }
    }

  public int FmeBuildNumber
    {
    get
      {
      return fmeSession_->fmeBuildNumber();
      }
    }

  public IFMEOReader CreateReader(string readerName, bool cacheFeatures, StringCollection directives)
    {
    fme.v1_1.IUniversalReader* nativeReader = fmeSession_->createReader(readerName, cacheFeatures, directives);
    // A null reader means the native create failed: nothing is registered, and the session's last
    // error is thrown.
    if (nativeReader == null)
      {
      throw NativeError();
      }
    FMEOReader reader = new FMEOReader(this, nativeReader);
    // Registration lets DestroyNative dispose the reader if the caller never does.
    readerHash_.Add(reader, reader);
    return reader;
    }

  public IFMEOWriter CreateWriter(string writerName, StringCollection directives)
    {
    fme.v1_1.IUniversalWriter* nativeWriter = fmeSession_->createWriter(writerName, directives);
    if (nativeWriter == null)
      {
      throw NativeError();
      }
    FMEOWriter writer = new FMEOWriter(this, nativeWriter);
    writerHash_.Add(writer, writer);
    return writer;
    }

  public IFMEOFeatureVector CreateFeatureVector()
    {
    FMEOFeatureVector featureVector = new FMEOFeatureVector(this, fmeSession_->createFeatureVector());
    featureVectorHash_.Add(featureVector, featureVector);
    return featureVector;
    }

  public IFMEOFeature CreateFeature()
    {
    // The true flag makes the new wrapper own its native feature.
    FMEOFeature feature = new FMEOFeature(this, fmeSession_->createFeature(), true);
    featureHash_.Add(feature, feature);
    return feature;
    }

  public IFMEOPipeline CreatePipeline(string pipelineName, StringCollection directives)
    {
    FMEOPipeline pipeline = new FMEOPipeline(this, fmeSession_->createPipeline(pipelineName, directives));
    pipelineHash_.Add(pipeline, pipeline);
    return pipeline;
    }

  public IFMEOSpatialIndex CreateSpatialIndex(string fileName, string accessMode, StringCollection directives)
    {
    fme.v1_1.ISpatialIndex* nativeIndex = fmeSession_->createSpatialIndex(fileName, accessMode, directives);
    if (nativeIndex == null)
      {
      throw NativeError();
      }
    FMEOSpatialIndex spatialIndex = new FMEOSpatialIndex(this, nativeIndex);
    spatialIndexHash_.Add(spatialIndex, spatialIndex);
    return spatialIndex;
    }

  public IFMEODialog CreateDialogBox()
    {
    FMEODialog dialog = new FMEODialog(this, fmeSession_->createDialog());
    dialogHash_.Add(dialog, dialog);
    return dialog;
    }

  public IFMEORectangle CreateRectangle(double minX, double maxX, double minY, double maxY)
    {
    FMEORectangle rectangle = new FMEORectangle(this, fmeSession_->createRectangle(minX, maxX, minY, maxY));
    rectangleHash_.Add(rectangle, rectangle);
    return rectangle;
    }

  public IFMEORectangleVector CreateRectangleVector()
    {
    FMEORectangleVector rectangleVector = new FMEORectangleVector(this, fmeSession_->createRectangleVector());
    rectangleVectorHash_.Add(rectangleVector, rectangleVector);
    return rectangleVector;
    }

  public IFMEOFeatureVectorOnDisk CreateFeatureVectorOnDisk(int fileSuffix)
    {
    FMEOFeatureVectorOnDisk featureVector = new FMEOFeatureVectorOnDisk(this,
      fmeSession_->createFeatureVectorOnDisk(fileSuffix));
    featureVectorOnDiskHash_.Add(featureVector, featureVector);
    return featureVector;
    }

  public IFMEOWorkspaceRunner CreateWorkspaceRunner()
    {
    FMEOWorkspaceRunner runner = new FMEOWorkspaceRunner(this, fmeSession_->createWorkspaceRunner(), true);
    workspaceRunnerHash_.Add(runner, runner);
    return runner;
    }

  public IFMEOLogFile LogFile()
    {
    // Created on first request and cached, so later calls return the same wrapper.
    if (fmeLogFile_ == null)
      {
      fmeLogFile_ = new FMEOLogFile(this, fmeSession_->logFile());
      }
    return fmeLogFile_;
    }

  public IFMEOCoordinateSystemManager CoordinateSystemManager()
    {
    if (fmeCoordSysManager_ == null)
      {
      fmeCoordSysManager_ = new FMEOCoordinateSystemManager(this, fmeSession_->coordSysManager());
      }
    return fmeCoordSysManager_;
    }

  public IFMEOLicenseManager LicenseManager()
    {
    if (fmeLicenseManager_ == null)
      {
      fmeLicenseManager_ = new FMEOLicenseManager(this, fmeSession_->licenseManager());
      }
    return fmeLicenseManager_;
    }

  public IFMEOTransporterManager TransporterManager()
    {
    if (fmeTransporterManager_ == null)
      {
      fmeTransporterManager_ = new FMEOTransporterManager(this, fmeSession_->transporterManager());
      }
    return fmeTransporterManager_;
    }

  public IFMEOTransformerManager TransformerManager()
    {
    if (fmeTransformerManager_ == null)
      {
      fmeTransformerManager_ = new FMEOTransformerManager(this, fmeSession_->transformerManager());
      }
    return fmeTransformerManager_;
    }

  public IFMEOGeometryTools GeometryTools()
    {
    if (fmeGeometryTools_ == null)
      {
      fmeGeometryTools_ = new FMEOGeometryTools(this, fmeSession_->geometryTools());
      }
    return fmeGeometryTools_;
    }

  public IFMEOPersistentCache PersistentCache(StringCollection directives)
    {
    // The directives matter only on the first call; once the cache wrapper exists, later calls
    // return it and ignore their directives.
    if (fmePersistentCache_ == null)
      {
      fmePersistentCache_ = new FMEOPersistentCache(this, fmeSession_->persistentCache(directives));
      }
    return fmePersistentCache_;
    }

  public IFMEOLibrary GetLibrary()
    {
    if (fmeLibrary_ == null)
      {
      fmeLibrary_ = new FMEOLibrary(this, fmeSession_->getLibrary());
      }
    return fmeLibrary_;
    }

  public IFMEOTemporaryFileManager GetTempFileManager()
    {
    if (fmeTempFileMgr_ == null)
      {
      fmeTempFileMgr_ = new FMEOTemporaryFileManager(this, fmeSession_->tempFileManager());
      }
    return fmeTempFileMgr_;
    }

  public void UpdateSettings(string keyword, string value)
    {
    fmeSession_->updateSettings(keyword, value);
    }

  public void GetSettings(string keyword, StringCollection values)
    {
    fmeSession_->getSettings(keyword, values);
    }

  public void Configure(StringCollection configurationRow)
    {
    fmeSession_->configure(configurationRow);
    }

  public void LogSettings(string keyword)
    {
    fmeSession_->logSettings(keyword);
    }

  public void GetSchemaFeatures(StringCollection macros, string prefix, string schemaFile,
                                IFMEOFeatureVector schemaFeatures)
    {
    // The vector is checked before the native schema reader is made, so a null vector never
    // creates one.
    if (schemaFeatures == null)
      {
      throw new FMEOException(0, "GetSchemaFeatures()");
      }
    fme.v1_1.IUniversalReader* nativeReader = fmeSession_->schemaReader(macros, prefix, schemaFile);
    if (nativeReader == null)
      {
      throw NativeError();
      }
    // This reader is not registered in readerHash_; the using block disposes it once its schema
    // features are appended to the caller's vector.
    using (FMEOReader reader = new FMEOReader(this, nativeReader))
      {
      reader.AppendSchemaFeatures(schemaFeatures);
      }
    }

  public void GetProperties(string propertyCategory, StringCollection properties)
    {
    fmeSession_->getProperties(propertyCategory, properties);
    }

  public string GuessFormat(string filename)
    {
    return fmeSession_->guessFormat(filename);
    }

  private void RemoveRef(Hashtable table, object wrapper)
    {
    table.Remove(wrapper);
    }

  /// <summary>
  /// Runs when a holder disposes the shared session; the last one destroys what the session made,
  /// then its native session.
  /// </summary>
  private void DestroyNative()
    {
    // Returns without doing anything when the native session is already gone or when
    // FMEObjects.ReleaseSession returns false.
    if (fmeSession_ == null || !FMEObjects.ReleaseSession())
      {
      return;
      }
    // Registered wrappers are disposed before any manager and before the native session. Feature
    // vectors come before features, and rectangle vectors before rectangles.
    Hashtable[] tables = { readerHash_, writerHash_, dialogHash_, pipelineHash_, spatialIndexHash_,
                           workspaceRunnerHash_, featureVectorHash_, featureVectorOnDiskHash_, featureHash_,
                           rectangleVectorHash_, rectangleHash_ };
    foreach (Hashtable table in tables)
      {
      // Iterates a copy of each table's values, so the loop is not broken if a wrapper's Dispose
      // removes it from its table. Changing a Hashtable while enumerating it throws
      // InvalidOperationException.
      foreach (IDisposable wrapper in new ArrayList(table.Values))
        {
        wrapper.Dispose();
        }
      }
    IDisposable[] managers = { fmeGeometryTools_, fmeLogFile_, fmeCoordSysManager_, fmeLicenseManager_,
                               fmeTransformerManager_, fmePersistentCache_, fmeLibrary_, fmeTransporterManager_,
                               fmeTempFileMgr_ };
    foreach (IDisposable manager in managers)
      {
      // Managers are made lazily, so one never requested is still null and is skipped.
      if (manager != null)
        {
        manager.Dispose();
        }
      }
    // The native session is destroyed last, after everything made from it. The pointer is then
    // cleared, so a repeat call returns at the first check.
    Native.Destroy(fmeSession_);
    fmeSession_ = null;
    }
  }
}
