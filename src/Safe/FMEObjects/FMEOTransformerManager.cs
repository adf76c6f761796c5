using System;
using System.Collections;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOTransformerManager.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>   
  internal sealed class FMEOTransformerManager : IFMEOTransformerManager
  {
    #region Accessors and Mutators (Internal)--------------------------------------
    /// <summary>
    /// Pointer to the native transformer manager object.
    /// </summary>
    unsafe internal fme.v1_1.ITransformerManager * NativeFMETransformerManager
    {
      get
      {
        return this.fmeTransformerManager_;
      }
    }
    #endregion
    
    #region Helper Methods (Protected)---------------------------------------------

    /// <summary>
    /// Empty body, so disposal frees neither the native manager nor the transformer table.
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

    #region IFMEOTransformerManager Implementation (Public)-----------------------------------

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

    unsafe private fme.v1_1.ITransformerManager * fmeTransformerManager_;
    /// <summary>
    /// Table of transformers belonging to this manager; disposal does not clear it.
    /// </summary>
    private System.Collections.Hashtable transformerHash_;
    #endregion
  }
}
