using System;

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
  }
}
