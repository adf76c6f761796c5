// Stand-in for the native engine's session: directives, settings, the last error, and the objects it creates.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;

namespace fme.v1_1
{
  internal unsafe partial struct ISession
  {
    private SessionState S { get { return (SessionState)Native.Target(data); } }

    /// <summary>
    /// The engine's entry point: a new native session.
    /// </summary>
    internal static ISession* createSession()
    {
      SessionState state = new SessionState();
      SessionState.Current = state;
      return Native.Create<ISession>(state);
    }

    /// <summary>
    /// This stub only stores the directives and always returns true, while the engine's init can
    /// fail, for example when it cannot start.
    /// </summary>
    public bool init(StringCollection directives)
    {
      if (directives != null)
        S.Directives.AddRange(directives.Cast<string>());
      return true;
    }

    /// <summary>
    /// The version and build number are fixed values in this stub, while the engine reports those
    /// of the release that is installed.
    /// </summary>
    public string fmeVersion() { return SessionState.Version; }
    public int fmeBuildNumber() { return SessionState.BuildNumber; }
    /// <summary>
    /// This stub gives the folder of the assembly that holds it, while the engine gives the folder
    /// where the engine is installed.
    /// </summary>
    public string fmeHome() { return Path.GetDirectoryName(typeof(ISession).Assembly.Location); }
    public string getLastError() { return SessionState.LastError; }

    public void updateSettings(string keyword, string value)
    {
      S.Setting(keyword).Add(value);
    }

    public void getSettings(string keyword, StringCollection values)
    {
      List<string> kept;
      if (S.Settings.TryGetValue(keyword, out kept))
        values.AddRange(kept.ToArray());
    }

    public void configure(StringCollection row)
    {
      if (row == null || row.Count == 0)
        return;
      List<string> values = S.Setting(row[0]);
      for (int i = 1; i < row.Count; i++)
        values.Add(row[i]);
    }

    public IUniversalReader* createReader(string format, bool cache, StringCollection directives)
    {
      return CsvFormat.Check(format) ? Native.Create<IUniversalReader>(new ReaderState(format, cache, directives)) : null;
    }

    public IUniversalWriter* createWriter(string format, StringCollection directives)
    {
      return CsvFormat.Check(format) ? Native.Create<IUniversalWriter>(new WriterState(format, directives)) : null;
    }

    public IFeatureVector* createFeatureVector() { return Native.Create<IFeatureVector>(new FeatureVectorState()); }
    public IFeature* createFeature() { return Native.Create<IFeature>(new FeatureState()); }

    public IFactoryPipeline* createPipeline(string name, StringCollection directives)
    {
      return Native.Create<IFactoryPipeline>(new PipelineState(name, directives));
    }

    public ISpatialIndex* createSpatialIndex(string fileName, string accessMode, StringCollection directives)
    {
      return Native.Create<ISpatialIndex>(new SpatialIndexState(fileName, accessMode, directives));
    }

    public IDialog* createDialog() { return Native.Create<IDialog>(new DialogState()); }

    public IRectangle* createRectangle(double minX, double maxX, double minY, double maxY)
    {
      return Native.Create<IRectangle>(new RectangleState(minX, maxX, minY, maxY));
    }

    public IRectangleVector* createRectangleVector() { return Native.Create<IRectangleVector>(new RectangleVectorState()); }

    public IFeatureVectorOnDisk* createFeatureVectorOnDisk(int fileSuffix)
    {
      return Native.Create<IFeatureVectorOnDisk>(new FeatureVectorOnDiskState(fileSuffix));
    }

    public IWorkspaceRunner* createWorkspaceRunner() { return Native.Create<IWorkspaceRunner>(new WorkspaceRunnerState()); }

    public ILogFile* logFile() { return Native.Create<ILogFile>(S.Manager<LogFileState>()); }
    public ICoordSysManager* coordSysManager() { return Native.Create<ICoordSysManager>(S.Manager<CoordSysManagerState>()); }
    public ILicenseManager* licenseManager() { return Native.Create<ILicenseManager>(S.Manager<LicenseManagerState>()); }
    public ITransporterManager* transporterManager() { return Native.Create<ITransporterManager>(S.Manager<TransporterManagerState>()); }
    public ITransformerManager* transformerManager() { return Native.Create<ITransformerManager>(S.Manager<TransformerManagerState>()); }
    public IGeometryTools* geometryTools() { return Native.Create<IGeometryTools>(S.Manager<GeometryToolsState>()); }
    public ILibrary* getLibrary() { return Native.Create<ILibrary>(S.Manager<LibraryState>()); }
    public ITemporaryFileManager* tempFileManager() { return Native.Create<ITemporaryFileManager>(S.Manager<TemporaryFileManagerState>()); }

    public IPersistentCache* persistentCache(StringCollection directives)
    {
      PersistentCacheState cache = S.Manager<PersistentCacheState>();
      if (directives != null)
        cache.Directives.AddRange(directives.Cast<string>());
      return Native.Create<IPersistentCache>(cache);
    }
  }

  /// <summary>
  /// The native session's state. The session in use is Current; failing native methods leave their
  /// message in LastError.
  /// </summary>
  internal sealed unsafe class SessionState : NativeState
  {
    internal const string Version = "1.1.0 (stand-in engine)";
    internal const int BuildNumber = 1100;

    internal static SessionState Current;
    internal static string LastError = "";

    internal List<string> Directives = new List<string>();
    internal Dictionary<string, List<string>> Settings = new Dictionary<string, List<string>>();
    private Dictionary<Type, NativeState> managers_ = new Dictionary<Type, NativeState>();

    internal List<string> Setting(string keyword)
    {
      List<string> values;
      if (!Settings.TryGetValue(keyword, out values))
        Settings[keyword] = values = new List<string>();
      return values;
    }

    /// <summary>
    /// The session's one manager of a kind, made on first use.
    /// </summary>
    internal T Manager<T>() where T : NativeState, new()
    {
      NativeState manager;
      if (!managers_.TryGetValue(typeof(T), out manager))
        managers_[typeof(T)] = manager = new T();
      return (T)manager;
    }

    /// <summary>
    /// The managers go with the session.
    /// </summary>
    internal override void Release()
    {
      foreach (NativeState manager in managers_.Values)
      {
        if (manager.Ptr != IntPtr.Zero)
          Native.Destroy((void*)manager.Ptr);
        else
          manager.Release();
      }
      managers_.Clear();
      if (Current == this)
        Current = null;
    }
  }
}
