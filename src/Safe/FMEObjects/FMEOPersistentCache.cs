using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOPersistentCache.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>      
  
  internal sealed partial class FMEOPersistentCache : IFMEOPersistentCache
  {
    #region Constructive Logic (Internal)------------------------------------------
    
    /// <summary>
    /// Initialize the FMEOPersistentCache object.
    /// </summary>
    /// <param name="session">
    /// The FMEOSession the native object was created against.
    /// </param>
    /// <param name="fmePersistentCache">
    /// pointer to the native factory persistent cache object
    /// </param>
    unsafe internal FMEOPersistentCache(FMEOSession session, fme.v1_1.IPersistentCache * fmePersistentCache )
    {
      // The session is kept so the cache stays tied to the session it was created against.
      this.dotNetSession_ = session;   
      // The pointer is stored as given, with no null check, so callers must pass a live native
      // cache.
      this.fmePersistentCache_ = fmePersistentCache;
    }
    #endregion

    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native IPersistentCache object.
    /// </summary>
    unsafe internal fme.v1_1.IPersistentCache*  NativeFMEPersistentCache
    {
      get
      {
        return this.fmePersistentCache_;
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

    #region IFMEOPersistentCache Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) releases native resources before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive stops the collector reclaiming this wrapper while the native release is still
      // running.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Data Members-----------------------------------------------

    private FMEOSession      dotNetSession_;
  	unsafe private fme.v1_1.IPersistentCache * fmePersistentCache_;

    #endregion
  }

  internal sealed unsafe partial class FMEOPersistentCache
  {
    public void SetProperty(string name, string value)
    {
      fmePersistentCache_->setProperty(name, value);
    }

    public string GetProperty(string name)
    {
      return fmePersistentCache_->getProperty(name);
    }

    public void Clear(StringCollection constraints)
    {
      fmePersistentCache_->clear(constraints);
    }

    public int Entries(StringCollection readerNames)
    {
      return fmePersistentCache_->entries(readerNames);
    }

    private void dispose()
    {
      // The cache belongs to the session, which destroys it with its native session.
    }
  }
}
