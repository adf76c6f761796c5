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
      // Only a true release argument triggers cleanup.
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
      // Dispose(true) releases before finalization is suppressed.
      this.Dispose(true);
      GC.SuppressFinalize(this);
      // KeepAlive stops the collector reclaiming this wrapper during the native release.
      GC.KeepAlive(this);
    }

    #endregion
    
    #region Class Data Members-----------------------------------------------
    
    private FMEOSession      dotNetSession_;

    unsafe private fme.v1_1.ISpatialIndex* fmeSpatialIndex_;
    #endregion
  }

  internal sealed unsafe partial class FMEOSpatialIndex
  {
    internal FMEOSpatialIndex(FMEOSession session, fme.v1_1.ISpatialIndex* fmeSpatialIndex)
    {
      dotNetSession_ = session;
      fmeSpatialIndex_ = fmeSpatialIndex;
    }

    public int MaxFileSize { set { throw new NotImplementedException(); } }
    public int Count { get { throw new NotImplementedException(); } }
    public void Open() { throw new NotImplementedException(); }
    public void Store(IFMEOFeature feature) { throw new NotImplementedException(); }
    public void Close(bool deleteSpatialIndexFiles) { throw new NotImplementedException(); }
    public bool Fetch(IFMEOFeature feature) { throw new NotImplementedException(); }
    public void QueryClosest(double xCoordinate, double yCoordinate, double maxDistance) { throw new NotImplementedException(); }
    public void QueryEnvelope(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryFarthest(double xCoordinate, double yCoordinate, double maxDistance) { throw new NotImplementedException(); }
    public void QueryTotal(double xCoordinate, double yCoordinate, double maxDistance) { throw new NotImplementedException(); }
    public void QueryCommonVertex(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryLinesCross(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryCommonSegment(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryCommonVertexOrSegment(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryAreaIntersect(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryContainedBy(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryContains(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryIdentical(IFMEOFeature queryFeature) { throw new NotImplementedException(); }
    public void QueryAll() { throw new NotImplementedException(); }
    public double[] BoundingBox() { throw new NotImplementedException(); }

    private void dispose()
    {
      Native.Destroy(fmeSpatialIndex_);
      dotNetSession_.RemoveSpatialIndexRef(this);
      fmeSpatialIndex_ = null;
    }
  }
}
