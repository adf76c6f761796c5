using System;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEODialog.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEODialog: IFMEODialog
  {
    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native Dialog object.
    /// </summary>
    unsafe internal fme.v1_1.IDialog*  NativeFMEDialog
    {
      get
      {
        return this.fmeDialog_;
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

    #region IFMEODialog Implementation (Public)------------------------------------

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

    #region Class Members (Private)------------------------------------------------

    /// <summary>
    /// The session the native dialog was created against.
    /// </summary>
    private FMEOSession dotNetSession_;
    unsafe private fme.v1_1.IDialog* fmeDialog_;
    #endregion
  }
}
