using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOAreaIterator : IFMEOAreaIterator
  {
    #region Members

    private FMEOSession dotNetSession_;
    /// <summary>
    /// The multi-area that produced this iterator; holding it keeps the parent reachable while the
    /// iterator lives.
    /// </summary>
    private FMEOMultiArea parentMultiArea_;
    /// <summary>
    /// Native iterator pointer; there is no ownership flag, so release depends only on DisposeImpl.
    /// </summary>
    private unsafe fme.v1_1.IAreaIterator *fmeAreaIterator_;

    #endregion

    #region Internal methods

    /// <summary>
    /// Unlike the geometry wrappers, an iterator does not register itself with the geometry tools.
    /// </summary>
    internal unsafe FMEOAreaIterator(FMEOSession session,
                                     FMEOMultiArea parentMultiArea,
                                     fme.v1_1.IAreaIterator *fmeAreaIterator)
    {
      dotNetSession_ = session;
      parentMultiArea_ = parentMultiArea;
      fmeAreaIterator_ = fmeAreaIterator;
    }

    internal FMEOMultiArea ParentMultiArea
    {
      get { return parentMultiArea_; }
    }

    internal unsafe fme.v1_1.IAreaIterator *NativeFMEAreaIterator
    {
      get { return fmeAreaIterator_; }
    }
    
    #endregion
    
    /// <remarks>
    /// You should never need to call this. The interface object
    /// will handle all of this for you.
    /// </remarks>
    protected void Dispose(bool disposing)
    {
      // A false flag skips cleanup entirely.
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

  internal sealed unsafe partial class FMEOAreaIterator
  {
    public bool Next()
    {
      return fmeAreaIterator_->next();
    }

    public void Reset()
    {
      fmeAreaIterator_->reset();
    }

    public IFMEOArea GetPart()
    {
      return (IFMEOArea)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeAreaIterator_->getPart(), false);
    }

    private void DisposeImpl()
    {
      Native.Destroy(fmeAreaIterator_);
      fmeAreaIterator_ = null;
    }
  }
}
