using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOSurfaceIterator : IFMEOSurfaceIterator
  {
    #region Members

    private FMEOSession dotNetSession_;
    /// <summary>
    /// Typed as the general geometry interface because more than one kind of geometry can own
    /// surfaces.
    /// </summary>
    private IFMEOGeometry parentGeometry_;
    /// <summary>
    /// Native surface iterator pointer; with no ownership flag, it is released through DisposeImpl
    /// alone.
    /// </summary>
    private unsafe fme.v1_1.ISurfaceIterator *fmeSurfaceIterator_;

    #endregion

    #region Internal methods

    /// <summary>
    /// Not registered with the geometry tools; holding the parent keeps it reachable while this
    /// iterator is alive.
    /// </summary>
    internal unsafe FMEOSurfaceIterator(FMEOSession session,
                                        IFMEOGeometry parentGeometry,
                                        fme.v1_1.ISurfaceIterator *fmeSurfaceIterator)
    {
      dotNetSession_ = session;
      parentGeometry_ = parentGeometry;
      fmeSurfaceIterator_ = fmeSurfaceIterator;
    }

    internal IFMEOGeometry ParentGeometry
    {
      get { return parentGeometry_; }
    }

    internal unsafe fme.v1_1.ISurfaceIterator *NativeFMESurfaceIterator
    {
      get { return fmeSurfaceIterator_; }
    }
    
    #endregion
    
    /// <remarks>
    /// You should never need to call this. The interface object
    /// will handle all of this for you.
    /// </remarks>
    protected void Dispose(bool disposing)
    {
      // Cleanup runs only when the flag is true.
      if(disposing == true)
      {
        DisposeImpl();
      }
    }

    /// <remarks>
    /// You should never need to call this. The interface object
    /// will handle all of this for you.
    /// </remarks>
    public void Dispose()
    {
      // Delegate the cleanup to the proper place
      Dispose(true);
      // Prevent any further cleanup
      GC.SuppressFinalize(this);
      // Keep us alive until the cleanup is done
      GC.KeepAlive(this);
    }
  }

  internal sealed unsafe partial class FMEOSurfaceIterator
  {
    public bool Next()
    {
      return fmeSurfaceIterator_->next();
    }

    public void Reset()
    {
      fmeSurfaceIterator_->reset();
    }

    public IFMEOSurface GetPart()
    {
      return (IFMEOSurface)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeSurfaceIterator_->getPart(),
                                                  false);
    }

    private void DisposeImpl()
    {
      Native.Destroy(fmeSurfaceIterator_);
      fmeSurfaceIterator_ = null;
    }
  }
}
