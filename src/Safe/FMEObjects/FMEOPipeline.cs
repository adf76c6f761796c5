using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOPipeline. All interaction with the
  /// native I* object is contained within this class.
  /// </summary>    
  internal sealed partial class FMEOPipeline : IFMEOPipeline
  {

    #region Constructive Logic (Internal)------------------------------------------

    /// <summary>
    /// Initialize the FMEOPipeline object.
    /// </summary>
    /// <param name="session">
    /// The FMEOSession the native object was created against.
    /// </param>
    /// <param name="pipeline">
    /// pointer to the native factory pipeline object
    /// </param>
    unsafe internal FMEOPipeline(FMEOSession session, fme.v1_1.IFactoryPipeline* pipeline )
    {
      // The session is stored alongside the pointer so the pipeline stays tied to the session that
      // made it.
      this.dotNetSession_ = session;   
      // The pointer is stored as given; no null check is made here, so callers must pass a valid
      // native pipeline.
      this.fmePipeline_ = pipeline;
    }

    #endregion

    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native IFactoryPipeline object.
    /// </summary>
    unsafe internal fme.v1_1.IFactoryPipeline* NativeFMEPipeline
    {
      get
      {
        return this.fmePipeline_;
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

    #region IFMEOPipeline Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) releases before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the wrapper reachable until native release finishes.
      GC.KeepAlive(this);
    }

    #endregion

    #region Class Data Members-----------------------------------------------

    private FMEOSession      dotNetSession_;
	  unsafe private fme.v1_1.IFactoryPipeline* fmePipeline_;

    #endregion
  }

  internal sealed unsafe partial class FMEOPipeline
  {
    public void ConfigureFunction(StringCollection functionConfiguration)
    {
      fmePipeline_->configureFunction(functionConfiguration);
    }

    public void AddFactory(string factoryDefinition, string delimeter)
    {
      Check(fmePipeline_->addFactory(factoryDefinition, delimeter));
    }

    public void AddFactory(StringCollection factoryDefinition)
    {
      Check(fmePipeline_->addFactory(factoryDefinition));
    }

    public void AddFactories(string factoryDefinitionFile)
    {
      Check(fmePipeline_->addFactories(factoryDefinitionFile));
    }

    public void ProcessFeature(IFMEOFeature feature)
    {
      Check(fmePipeline_->processFeature(FMEOGeometryBase.NativeFeature(feature, "ProcessFeature")));
    }

    public bool GetOutputFeature(IFMEOFeature feature)
    {
      return fmePipeline_->getOutputFeature(FMEOGeometryBase.NativeFeature(feature, "GetOutputFeature"));
    }

    public void AllDone()
    {
      fmePipeline_->allDone();
    }

    private void Check(bool succeeded)
    {
      if (!succeeded)
        throw dotNetSession_.NativeError();
    }

    private void dispose()
    {
      Native.Destroy(fmePipeline_);
      dotNetSession_.RemovePipelineRef(this);
      fmePipeline_ = null;
    }
  }
}
