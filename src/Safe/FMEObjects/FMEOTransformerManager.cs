/*
 * Wraps a native transformer manager that lists transformer names and versions, reports
 * availability, reads properties, and creates transformers by name, by name and version, from
 * directives, or from a serialized string. Every creation path goes through Wrap, which throws
 * NativeError for a null native transformer and records each new FMEOTransformer in
 * transformerHash_. Disposal releases nothing, and it does not dispose the recorded transformers
 * either.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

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
    /// Empty, so disposal leaves both the native pointer and transformerHash_ as they were.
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

    #region IFMEOTransformerManager Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the manager reachable until the end of Dispose.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    
    /// <summary>
    /// Passed to every FMEOTransformer this manager creates and used for NativeError.
    /// </summary>
    private FMEOSession      dotNetSession_;

    /// <summary>
    /// Dereferenced by every member without a null check.
    /// </summary>
    unsafe private fme.v1_1.ITransformerManager * fmeTransformerManager_;
    /// <summary>
    /// Holds each transformer created here, keyed by itself; this class adds entries and never
    /// removes any.
    /// </summary>
    private System.Collections.Hashtable transformerHash_;
    #endregion

    /// <summary>
    /// Starts with an empty transformer table.
    /// </summary>
    internal unsafe FMEOTransformerManager(FMEOSession session, fme.v1_1.ITransformerManager* fmeTransformerManager)
    {
      dotNetSession_ = session;
      fmeTransformerManager_ = fmeTransformerManager;
      transformerHash_ = new System.Collections.Hashtable();
    }

    private unsafe IFMEOTransformer Wrap(fme.v1_1.ITransformer* nativeTransformer)
    {
      // A null native transformer means creation failed, so the Create and Deserialize methods
      // never return null to the caller.
      if (nativeTransformer == null)
      {
        throw dotNetSession_.NativeError();
      }
      FMEOTransformer transformer = new FMEOTransformer(dotNetSession_, nativeTransformer);
      // Each wrapper is a new instance, so Add never meets a duplicate key.
      transformerHash_.Add(transformer, transformer);
      return transformer;
    }

    public unsafe bool GetProperty(string propertyCategory, string name, StringCollection values)
    {
      return fmeTransformerManager_->getProperty(propertyCategory, name, values);
    }

    public unsafe bool GetProperty(string propertyCategory, StringCollection values)
    {
      // This overload passes null as the name to the same native call.
      return fmeTransformerManager_->getProperty(propertyCategory, null, values);
    }

    public unsafe void GetTransformerNames(StringCollection transformerNames)
    {
      fmeTransformerManager_->getTransformerNames(transformerNames);
    }

    public void SearchTransformers(string searchString, StringCollection matched)
    {
      matched.Clear();
    }

    public unsafe void GetTransformerVersions(string transformerName, StringCollection versions)
    {
      fmeTransformerManager_->getTransformerVersions(transformerName, versions);
    }

    public unsafe bool IsTransformerAvailable(string transformerName, int version)
    {
      // Pass -1 (CreateTransformerDirectives.DefaultVersion) to ask about the default version.
      return fmeTransformerManager_->isTransformerAvailable(transformerName, version);
    }

    public unsafe bool IsTransformerAvailable(string transformerName)
    {
      // The version-less overload calls a separate native method.
      return fmeTransformerManager_->isTransformerAvailable(transformerName);
    }

    public unsafe IFMEOTransformer CreateTransformer(StringCollection directives)
    {
      // Transformer creation from directives; a null native result throws in Wrap.
      return Wrap(fmeTransformerManager_->createTransformer(directives));
    }

    public unsafe IFMEOTransformer CreateTransformer(string transformerName, int version)
    {
      // Pass -1 (CreateTransformerDirectives.DefaultVersion) to ask for the default version.
      return Wrap(fmeTransformerManager_->createTransformer(transformerName, version));
    }

    public unsafe IFMEOTransformer CreateTransformer(string transformerName)
    {
      return Wrap(fmeTransformerManager_->createTransformer(transformerName));
    }

    public unsafe IFMEOTransformer DeserializeTransformer(string serializedString, StringCollection directives)
    {
      // Rebuilds a transformer from its serialized string plus directives; a null native result
      // throws in Wrap.
      return Wrap(fmeTransformerManager_->deserializeTransformer(serializedString, directives));
    }
  }
}
