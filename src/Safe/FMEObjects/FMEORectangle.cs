using System;


namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEORectangle.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEORectangle: IFMEORectangle
  {
    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native bounds object.
    /// </summary>
    unsafe internal fme.v1_1.IRectangle*  NativeFMERectangle
    {
      get
      {
        return this.fmeRectangle_;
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

    #region IFMEORectangle Implementation (Public)-----------------------------------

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

    private FMEOSession dotNetSession_;
    unsafe private fme.v1_1.IRectangle* fmeRectangle_;
    /// <summary>
    /// Public field with no use in the code shown here; keep the name, since outside code may bind
    /// to it.
    /// </summary>
    public unsafe int  pinIt;
    
    #endregion
  }

  internal sealed unsafe partial class FMEORectangle
  {
    internal FMEORectangle(FMEOSession session, fme.v1_1.IRectangle* fmeRectangle)
    {
      dotNetSession_ = session;
      fmeRectangle_ = fmeRectangle;
    }

    public double MinX { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public double MinY { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public double MaxX { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public double MaxY { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public double Area { get { throw new NotImplementedException(); } }
    public bool Intersects(IFMEORectangle rectangle) { throw new NotImplementedException(); }
    public bool Contains(IFMEORectangle rectangle) { throw new NotImplementedException(); }
    public bool ContainsStrictly(IFMEORectangle rectangle) { throw new NotImplementedException(); }
    public void Clone(IFMEORectangle destinationRectangle) { throw new NotImplementedException(); }
    public bool Equals(IFMEORectangle rectangle) { throw new NotImplementedException(); }
    public void Union(IFMEORectangle rectangle) { throw new NotImplementedException(); }
    public void Expand(double percentage) { throw new NotImplementedException(); }
    public void Buffer(double xAmount, double yAmount) { throw new NotImplementedException(); }
    public void Buffer(double xyAmount) { throw new NotImplementedException(); }

    private void dispose()
    {
      Native.Destroy(fmeRectangle_);
      dotNetSession_.RemoveRectangleRef(this);
      fmeRectangle_ = null;
    }
  }
}
