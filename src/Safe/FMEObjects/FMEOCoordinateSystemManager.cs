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
    /// Empty body, so disposal frees no native coordinate system manager.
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

    #region FMEOCoordinateSystemManager Implementation (Public)-----------------------------------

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

    unsafe private fme.v1_1.ICoordSysManager * fmeCoordSysManager_;
    #endregion

    internal unsafe FMEOCoordinateSystemManager(FMEOSession session, fme.v1_1.ICoordSysManager* fmeCoordSysManager)
    {
      dotNetSession_ = session;
      fmeCoordSysManager_ = fmeCoordSysManager;
    }

    public string ReprojectDirectory { get { throw new NotImplementedException(); } }
    public string SetCoordinateSystem(String coordinateSystemName, StringCollection coordinateSystemParameters) { throw new NotImplementedException(); }
    public void GetCoordinateSystem(String coordinateSystemName, StringCollection coordinateSystemParameters) { throw new NotImplementedException(); }
    public void GetCoordinateSystemList(StringCollection list) { throw new NotImplementedException(); }
    public void GetUserCoordinateSystemDefFiles(StringCollection files) { throw new NotImplementedException(); }
    public void WritePrjFile(String prjFile, String coordSysName) { throw new NotImplementedException(); }
    public string GetCoordinateSystemNameFromPrjFile(String prjFile) { throw new NotImplementedException(); }
    public string SetCoordinateSystemFromOGCDefinition(string coordinateSystemName, string ogcDefinition) { throw new NotImplementedException(); }
    public string GetCoordinateSystemAsOGCDefinition(string coordinateSystemName, string ogcDefinition) { throw new NotImplementedException(); }
    public void SetCoordinateSystemFromFeature(IFMEOFeature feature) { throw new NotImplementedException(); }
    public void GetCoordinateSystemParmsAsFeature(string coordinateSystemName, IFMEOFeature feature) { throw new NotImplementedException(); }
    public void SetUnit(string unitName, StringCollection unitParameters) { throw new NotImplementedException(); }
    public void GetUnit(string unitName, StringCollection unitParameters) { throw new NotImplementedException(); }
    public void SetDatum(string datumName, StringCollection datumParameters) { throw new NotImplementedException(); }
    public void GetDatum(string datumName, StringCollection datumParameters) { throw new NotImplementedException(); }
    public void SetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters) { throw new NotImplementedException(); }
    public void GetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters) { throw new NotImplementedException(); }
    public void ReadDefinitionsFromFile(string fileName) { throw new NotImplementedException(); }
  }
}
