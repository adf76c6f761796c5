/*
 * Wraps a native spatial index pointer. Features are added with Store, and queries are issued
 * either by a point plus a maximum distance or by a query feature's geometry. The query methods
 * return nothing to the caller; Fetch fills a caller's feature from the index and reports whether
 * it got one. Open, Store, Close and Fetch throw the session's NativeError on failure, while the
 * query calls are not checked. Disposal destroys the native index, drops the session's reference
 * and clears the pointer.
 */
using System;

namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEOSpatialIndex.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEOSpatialIndex : IFMEOSpatialIndex
  {
    #region Accessors and Mutators (Internal)--------------------------------------
    
    /// <summary>
    /// Pointer to the native spatial index object.
    /// </summary>
    unsafe internal fme.v1_1.ISpatialIndex*  NativeFMESpatialIndex
    {
      get
      {
        return this.fmeSpatialIndex_;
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
      if(release) {
        dispose();
      }
    }

    #endregion

    #region IFMEO.SpatialIndex Implementation (Public)-----------------------------------

    /// <summary>
    /// Dispose of all resources when it's called ... typically because the
    /// instance is about to be dropped out of scope.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive keeps the wrapper reachable until disposal of the native index has finished.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    
    /// <summary>
    /// Source of the NativeError thrown by Check and BoundingBox, and the registry that dispose
    /// unregisters from.
    /// </summary>
    private FMEOSession      dotNetSession_;

    /// <summary>
    /// Cleared by dispose, after which every member dereferences null.
    /// </summary>
    unsafe private fme.v1_1.ISpatialIndex* fmeSpatialIndex_;
    #endregion
  }

  internal sealed unsafe partial class FMEOSpatialIndex
  {
    /// <summary>
    /// Stores both references as given, with no validation.
    /// </summary>
    internal FMEOSpatialIndex(FMEOSession session, fme.v1_1.ISpatialIndex* fmeSpatialIndex)
    {
      dotNetSession_ = session;
      fmeSpatialIndex_ = fmeSpatialIndex;
    }

    public int MaxFileSize
    {
      set
      {
        // Write-only: there is no getter, and the value goes straight to the native index.
        fmeSpatialIndex_->setMaxFileSize(value);
      }
    }

    public int Count
    {
      get
      {
        // Returns the native count as is.
        return fmeSpatialIndex_->count();
      }
    }

    public void Open()
    {
      // A native false becomes NativeError.
      Check(fmeSpatialIndex_->open());
    }

    public void Store(IFMEOFeature feature)
    {
      // The feature is unwrapped to its native pointer before it is stored; failure throws.
      Check(fmeSpatialIndex_->store(FMEOGeometryBase.NativeFeature(feature, "Store")));
    }

    public void Close(bool deleteSpatialIndexFiles)
    {
      // The caller's flag decides whether the index files are deleted on close; failure throws.
      Check(fmeSpatialIndex_->close(deleteSpatialIndexFiles));
    }

    public bool Fetch(IFMEOFeature feature)
    {
      // fetched comes back false when there is no feature to return; that is an ordinary result,
      // since only the native return value goes through Check.
      bool fetched;
      Check(fmeSpatialIndex_->fetch(FMEOGeometryBase.NativeFeature(feature, "Fetch"), out fetched));
      return fetched;
    }

    public void QueryClosest(double xCoordinate, double yCoordinate, double maxDistance)
    {
      // The closest, farthest and total queries share a point plus maxDistance; none of them
      // checks a native result.
      fmeSpatialIndex_->queryClosest(xCoordinate, yCoordinate, maxDistance);
    }

    public void QueryFarthest(double xCoordinate, double yCoordinate, double maxDistance)
    {
      fmeSpatialIndex_->queryFarthest(xCoordinate, yCoordinate, maxDistance);
    }

    public void QueryTotal(double xCoordinate, double yCoordinate, double maxDistance)
    {
      fmeSpatialIndex_->queryTotal(xCoordinate, yCoordinate, maxDistance);
    }

    public void QueryEnvelope(IFMEOFeature queryFeature)
    {
      // Each feature-based query unwraps the query feature under its own method name and ignores
      // the native result.
      fmeSpatialIndex_->queryEnvelope(FMEOGeometryBase.NativeFeature(queryFeature, "QueryEnvelope"));
    }

    public void QueryCommonVertex(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryCommonVertex(FMEOGeometryBase.NativeFeature(queryFeature, "QueryCommonVertex"));
    }

    public void QueryLinesCross(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryLinesCross(FMEOGeometryBase.NativeFeature(queryFeature, "QueryLinesCross"));
    }

    public void QueryCommonSegment(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryCommonSegment(FMEOGeometryBase.NativeFeature(queryFeature, "QueryCommonSegment"));
    }

    public void QueryCommonVertexOrSegment(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryCommonVertexOrSegment(FMEOGeometryBase.NativeFeature(queryFeature,
                                                                                  "QueryCommonVertexOrSegment"));
    }

    public void QueryAreaIntersect(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryAreaIntersect(FMEOGeometryBase.NativeFeature(queryFeature, "QueryAreaIntersect"));
    }

    public void QueryContainedBy(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryContainedBy(FMEOGeometryBase.NativeFeature(queryFeature, "QueryContainedBy"));
    }

    public void QueryContains(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryContains(FMEOGeometryBase.NativeFeature(queryFeature, "QueryContains"));
    }

    public void QueryIdentical(IFMEOFeature queryFeature)
    {
      fmeSpatialIndex_->queryIdentical(FMEOGeometryBase.NativeFeature(queryFeature, "QueryIdentical"));
    }

    public void QueryAll()
    {
      // Takes no arguments and does not check the native result.
      fmeSpatialIndex_->queryAll();
    }

    public double[] BoundingBox()
    {
      // A null box means failure and throws; otherwise the native array is returned as is.
      double[] box = fmeSpatialIndex_->boundingBox();
      if (box == null)
        throw dotNetSession_.NativeError();
      return box;
    }

    private void Check(bool succeeded)
    {
      // The shared failure path for Open, Store, Close and Fetch.
      if (!succeeded)
        throw dotNetSession_.NativeError();
    }

    private void dispose()
    {
      // Destroys the native index first, then unregisters from the session, then nulls the
      // pointer.
      Native.Destroy(fmeSpatialIndex_);
      dotNetSession_.RemoveSpatialIndexRef(this);
      fmeSpatialIndex_ = null;
    }
  }
}
