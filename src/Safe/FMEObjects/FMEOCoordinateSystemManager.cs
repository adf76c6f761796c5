/*
 * Wraps a native coordinate system manager pointer for an FMEOSession and forwards each call to
 * it. Calls that report success as a bool, or that signal failure by returning null, go through
 * Check, which throws the session's NativeError. The list getters are not checked, so they never
 * throw from this class. Feature arguments are unwrapped to native features by
 * FMEOGeometryBase.NativeFeature, which is also given the calling method's name. Disposing neither
 * destroys the native manager nor clears the pointer.
 */
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOCoordinateSystemManager.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed class FMEOCoordinateSystemManager : IFMEOCoordinateSystemManager
  {
    #region Accessors and Mutators (Internal)--------------------------------------
    
    /// <summary>
    /// Pointer to the native coord sys manager object.
    /// </summary>
    unsafe internal fme.v1_1.ICoordSysManager *  NativeFMECoordSysManager
    {
      get
      {
        return this.fmeCoordSysManager_;
      }
    }
    #endregion
    
    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Empty, so Dispose(true) releases nothing here and fmeCoordSysManager_ keeps its value after
    /// disposal.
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

    #region FMEOCoordinateSystemManager Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Runs the release path first; SuppressFinalize then tells the runtime that no finalizer
      // work is left for this object.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the wrapper reachable up to this point, so the collector cannot treat it
      // as dead while the disposal steps above are still running.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    /// <summary>
    /// The session is used only to build the exception that Check throws.
    /// </summary>
    private FMEOSession      dotNetSession_;

    /// <summary>
    /// Every public member dereferences this native pointer, and none of them tests it for null
    /// first.
    /// </summary>
    unsafe private fme.v1_1.ICoordSysManager * fmeCoordSysManager_;
    #endregion

    /// <summary>
    /// Both references are stored exactly as given; nothing is validated here.
    /// </summary>
    internal unsafe FMEOCoordinateSystemManager(FMEOSession session, fme.v1_1.ICoordSysManager* fmeCoordSysManager)
    {
      dotNetSession_ = session;
      fmeCoordSysManager_ = fmeCoordSysManager;
    }

    /// <summary>
    /// Turns a native false into the session's NativeError and throws it, so callers never receive
    /// a value from a failed call.
    /// </summary>
    private void Check(bool succeeded)
    {
      if (!succeeded)
      {
        throw dotNetSession_.NativeError();
      }
    }

    public unsafe string ReprojectDirectory
    {
      get
      {
        return fmeCoordSysManager_->reprojectDirectory();
      }
    }

    public unsafe string SetCoordinateSystem(String coordinateSystemName, StringCollection coordinateSystemParameters)
    {
      // The returned name is the caller's own argument, not something read from the native side;
      // the native call only decides whether an exception is thrown.
      Check(fmeCoordSysManager_->setCoordinateSystem(coordinateSystemName, coordinateSystemParameters));
      return coordinateSystemName;
    }

    public unsafe void GetCoordinateSystem(String coordinateSystemName, StringCollection coordinateSystemParameters)
    {
      Check(fmeCoordSysManager_->getCoordinateSystem(coordinateSystemName, coordinateSystemParameters));
    }

    public unsafe void GetCoordinateSystemList(StringCollection list)
    {
      // Not routed through Check, so whatever the native call reports, this method raises no
      // NativeError; the caller's collection is filled in place.
      fmeCoordSysManager_->getCoordinateSystemList(list);
    }

    public unsafe void GetUserCoordinateSystemDefFiles(StringCollection files)
    {
      fmeCoordSysManager_->getUserCoordinateSystemDefFiles(files);
    }

    public unsafe void WritePrjFile(String prjFile, String coordSysName)
    {
      Check(fmeCoordSysManager_->writePrjFile(prjFile, coordSysName));
    }

    public unsafe string GetCoordinateSystemNameFromPrjFile(String prjFile)
    {
      string name;
      // name is an out value written by the native call, and it is returned only after Check has
      // confirmed success.
      Check(fmeCoordSysManager_->getCoordinateSystemNameFromPrjFile(prjFile, out name));
      return name;
    }

    public unsafe string SetCoordinateSystemFromOGCDefinition(string coordinateSystemName, string ogcDefinition)
    {
      // Here success is signalled by a non-null name rather than a bool, so Check(name != null)
      // maps a null result to NativeError.
      string name = fmeCoordSysManager_->setCoordinateSystemFromOGCDefinition(coordinateSystemName, ogcDefinition);
      Check(name != null);
      return name;
    }

    public unsafe string GetCoordinateSystemAsOGCDefinition(string coordinateSystemName, string ogcDefinition)
    {
      string definition = fmeCoordSysManager_->getCoordinateSystemAsOGCDefinition(coordinateSystemName);
      // The same null-means-failure rule applies: a null definition throws instead of being
      // returned.
      Check(definition != null);
      return definition;
    }

    public unsafe void SetCoordinateSystemFromFeature(IFMEOFeature feature)
    {
      // The feature is unwrapped to its native pointer before the manager reads the coordinate
      // system from it; a false result throws.
      Check(fmeCoordSysManager_->setCoordinateSystemFromFeature(FMEOGeometryBase.NativeFeature(feature,
        "SetCoordinateSystemFromFeature")));
    }

    public unsafe void GetCoordinateSystemParmsAsFeature(string coordinateSystemName, IFMEOFeature feature)
    {
      // The native call writes the named system's parameters onto the caller's feature; failure
      // throws.
      Check(fmeCoordSysManager_->getCoordinateSystemParmsAsFeature(coordinateSystemName,
        FMEOGeometryBase.NativeFeature(feature, "GetCoordinateSystemParmsAsFeature")));
    }

    /// <summary>
    /// The unit, datum and ellipsoid set/get pairs below all share one shape: the setter hands the
    /// parameter collection to the native manager, the getter has the native manager fill it, and a
    /// false result throws.
    /// </summary>
    public unsafe void SetUnit(string unitName, StringCollection unitParameters)
    {
      Check(fmeCoordSysManager_->setUnit(unitName, unitParameters));
    }

    public unsafe void GetUnit(string unitName, StringCollection unitParameters)
    {
      Check(fmeCoordSysManager_->getUnit(unitName, unitParameters));
    }

    public unsafe void SetDatum(string datumName, StringCollection datumParameters)
    {
      Check(fmeCoordSysManager_->setDatum(datumName, datumParameters));
    }

    public unsafe void GetDatum(string datumName, StringCollection datumParameters)
    {
      Check(fmeCoordSysManager_->getDatum(datumName, datumParameters));
    }

    public unsafe void SetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters)
    {
      Check(fmeCoordSysManager_->setEllipsoid(ellipsoidName, ellipsoidParameters));
    }

    public unsafe void GetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters)
    {
      Check(fmeCoordSysManager_->getEllipsoid(ellipsoidName, ellipsoidParameters));
    }

    public unsafe void ReadDefinitionsFromFile(string fileName)
    {
      // Loads definitions from the named file; as with the setters, a native false becomes
      // NativeError.
      Check(fmeCoordSysManager_->readDefinitionsFromFile(fileName));
    }
  }
}
