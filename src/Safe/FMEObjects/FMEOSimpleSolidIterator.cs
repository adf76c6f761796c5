using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOSimpleSolidIterator : IFMEOSimpleSolidIterator
  {
    #region Members

    private FMEOSession dotNetSession_;
    /// <summary>
    /// The composite solid that produced this iterator; holding it keeps the parent reachable while
    /// the iterator lives.
    /// </summary>
    private FMEOCompositeSolid parentCompositeSolid_;
    /// <summary>
    /// Native iterator pointer; there is no ownership flag, so release depends on DisposeImpl.
    /// </summary>
    private unsafe fme.v1_1.ISimpleSolidIterator *fmeSimpleSolidIterator_;

    #endregion

    #region Internal methods

    /// <summary>
    /// Iterators do not register with the geometry tools.
    /// </summary>
    internal unsafe FMEOSimpleSolidIterator(FMEOSession session,
                                            FMEOCompositeSolid parentCompositeSolid,
                                            fme.v1_1.ISimpleSolidIterator *fmeSimpleSolidIterator)
    {
      dotNetSession_ = session;
      parentCompositeSolid_ = parentCompositeSolid;
      fmeSimpleSolidIterator_ = fmeSimpleSolidIterator;
    }

    internal FMEOCompositeSolid ParentCompositeSolid
    {
      get { return parentCompositeSolid_; }
    }

    internal unsafe fme.v1_1.ISimpleSolidIterator *NativeFMESimpleSolidIterator
    {
      get { return fmeSimpleSolidIterator_; }
    }
    
    #endregion
    
    /// <remarks>
    /// You should never need to call this. The interface object
    /// will handle all of this for you.
    /// </remarks>
    protected void Dispose(bool disposing)
    {
      // Cleanup happens only when the flag is true.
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

  internal sealed unsafe partial class FMEOSimpleSolidIterator
  {
    public bool Next()
    {
      return fmeSimpleSolidIterator_->next();
    }

    public void Reset()
    {
      fmeSimpleSolidIterator_->reset();
    }

    public IFMEOSimpleSolid GetPart()
    {
      return (IFMEOSimpleSolid)FMEOGeometryTools.Wrap(dotNetSession_,
                                                      (fme.v1_1.IGeometry*)fmeSimpleSolidIterator_->getPart(), false);
    }

    private void DisposeImpl()
    {
      Native.Destroy(fmeSimpleSolidIterator_);
      fmeSimpleSolidIterator_ = null;
    }
  }
}
