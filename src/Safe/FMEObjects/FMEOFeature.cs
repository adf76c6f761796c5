using System;
using System.Collections;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOFeature.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEOFeature: IFMEOFeature
  {
    #region Constructive Logic (Internal)------------------------------------------

    /// <summary>
    /// Initialize the FMEOFeature object.
    /// </summary>
    /// <param name="session">
    /// The FMEOSession the native object was created against.
    /// </param>
    /// <param name="fmeFeature">
    /// The pointer to the native feature object.
    /// </param>
    unsafe internal FMEOFeature(FMEOSession session,
                                fme.v1_1.IFeature* fmeFeature,
                                bool ownsNative)
    {
      // The session is kept so this wrapper can reach the session it was created against; no
      // reference count is taken here.
      this.dotNetSession_  = session;
      this.fmeFeature_     = fmeFeature;
      // When false, the native feature belongs to someone else, so disposal must not release it.
      this.ownsNative_     = ownsNative;
      // Capacity 5 with load factor 1.0 keeps the table small, since few iterators are expected
      // per feature.
      this.iterators_      = new System.Collections.Hashtable(5,1.0f);
    }

    #endregion

    #region Accessors (Public)-----------------------------------------------------
    #endregion

    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native feature object.
    /// </summary>
    unsafe internal fme.v1_1.IFeature* NativeFMEFeature
    {
      get
      {
        return this.fmeFeature_;
      }
    }

    /// <summary>
    /// Indicates if this object owns (created it) the native FME feature
    /// object
    /// </summary>
    internal bool OwnsNative
    {
      get
      {
        return this.ownsNative_;
      }

      set
      {
        this.ownsNative_ = value;
      }
    }

    /// <summary>
    /// Boolean indicating if the feature has rich geometry used in
    /// direct transformation.
    /// </summary>
    public bool HasRichGeometry()
    {
      // Always true for every feature; callers get no per-feature distinction from this method.
      return true;
    }

    #endregion

    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    protected void Dispose(bool release)
    {
      // The release flag gates the call, so a false argument releases nothing.
      if(release)
        dispose();
    }

    #endregion

    #region IFMEOFeature Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) runs first, so native release happens before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive holds this wrapper reachable until release has finished, so the collector cannot
      // reclaim it while native calls are still running.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Data Members-----------------------------------------------

    private FMEOSession     dotNetSession_;
    unsafe private fme.v1_1.IFeature* fmeFeature_;
    private bool            ownsNative_;
    private Hashtable       iterators_;
    /// <summary>
    /// Public field with no use in the code shown here; keep the name, since outside code may bind
    /// to it.
    /// </summary>
    public unsafe int        pinIt;
      
    #endregion
  }
}
