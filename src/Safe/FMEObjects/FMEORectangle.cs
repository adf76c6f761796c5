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
    /// Public field that this library does not use; keep the name, since outside code may bind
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

    public double MinX
    {
      get
      {
        return fmeRectangle_->minX();
      }
      set
      {
        fmeRectangle_->setMinX(value);
      }
    }

    public double MinY
    {
      get
      {
        return fmeRectangle_->minY();
      }
      set
      {
        fmeRectangle_->setMinY(value);
      }
    }

    public double MaxX
    {
      get
      {
        return fmeRectangle_->maxX();
      }
      set
      {
        fmeRectangle_->setMaxX(value);
      }
    }

    public double MaxY
    {
      get
      {
        return fmeRectangle_->maxY();
      }
      set
      {
        fmeRectangle_->setMaxY(value);
      }
    }

    public double Area
    {
      get
      {
        return fmeRectangle_->area();
      }
    }

    public bool Intersects(IFMEORectangle rectangle)
    {
      return fmeRectangle_->intersects(NativeRectangle(rectangle, "Intersects()"));
    }

    public bool Contains(IFMEORectangle rectangle)
    {
      return fmeRectangle_->contains(NativeRectangle(rectangle, "Contains()"));
    }

    public bool ContainsStrictly(IFMEORectangle rectangle)
    {
      return fmeRectangle_->containsStrictly(NativeRectangle(rectangle, "ContainsStrictly()"));
    }

    public void Clone(IFMEORectangle destinationRectangle)
    {
      fmeRectangle_->clone(NativeRectangle(destinationRectangle, "Clone()"));
    }

    public bool Equals(IFMEORectangle rectangle)
    {
      return fmeRectangle_->equals(NativeRectangle(rectangle, "Equals()"));
    }

    public void Union(IFMEORectangle rectangle)
    {
      fmeRectangle_->union(NativeRectangle(rectangle, "Union()"));
    }

    public void Expand(double percentage)
    {
      fmeRectangle_->expand(percentage);
    }

    public void Buffer(double xAmount, double yAmount)
    {
      fmeRectangle_->buffer(xAmount, yAmount);
    }

    public void Buffer(double xyAmount)
    {
      fmeRectangle_->buffer(xyAmount, xyAmount);
    }

    /// <summary>
    /// The native rectangle of a rectangle handed in; null throws for the method named.
    /// </summary>
    internal static fme.v1_1.IRectangle* NativeRectangle(IFMEORectangle rectangle, string method)
    {
      if (rectangle == null)
        throw new FMEOException(0, method);
      return ((FMEORectangle)rectangle).fmeRectangle_;
    }

    private void dispose()
    {
      Native.Destroy(fmeRectangle_);
      dotNetSession_.RemoveRectangleRef(this);
      fmeRectangle_ = null;
    }
  }
}
