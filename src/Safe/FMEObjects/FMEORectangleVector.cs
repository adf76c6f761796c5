using System;
using System.Collections;


namespace Safe.FMEObjects
{
  /// <summary>
  /// A concrete implementation of IFMEORectangleVector.  All interaction with the
  /// native I* object is contained within this class.
  /// </summary>
  internal sealed partial class FMEORectangleVector: IFMEORectangleVector
  {
    #region Accessors and Mutators (Internal)--------------------------------------

    /// <summary>
    /// Pointer to the native bounds vector object.
    /// </summary>
    unsafe internal fme.v1_1.IRectangleVector*  NativeFMERectangleVector
    {
      get
      {
        return this.fmeRectangleVector_;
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

    #region IFMEORectangleVector Implementation (Public)-----------------------------------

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
    /// <summary>
    /// Managed list of rectangle wrappers, kept separately from the native vector.
    /// </summary>
    private ArrayList rectangleList_;
    unsafe private fme.v1_1.IRectangleVector* fmeRectangleVector_;
    #endregion
  }

  internal sealed unsafe partial class FMEORectangleVector
  {
    internal FMEORectangleVector(FMEOSession session, fme.v1_1.IRectangleVector* fmeRectangleVector)
    {
      dotNetSession_ = session;
      fmeRectangleVector_ = fmeRectangleVector;
      rectangleList_ = new ArrayList();
    }

    public int Count
    {
      get
      {
        return fmeRectangleVector_->count();
      }
    }

    public void Append(IFMEORectangle rectangle)
    {
      fmeRectangleVector_->append(FMEORectangle.NativeRectangle(rectangle, "Append()"));
      rectangleList_.Add(rectangle);
    }

    public void InsertAt(int index, IFMEORectangle rectangle)
    {
      if (!fmeRectangleVector_->insertAt(index, FMEORectangle.NativeRectangle(rectangle, "InsertAt()")))
        throw dotNetSession_.NativeError();
      rectangleList_.Insert(index, rectangle);
    }

    public IFMEORectangle GetAt(int index)
    {
      if (!fmeRectangleVector_->getAt(index))
        throw dotNetSession_.NativeError();
      return (IFMEORectangle)rectangleList_[index];
    }

    public IFMEORectangle RemoveLast()
    {
      if (!fmeRectangleVector_->removeLast())
        throw dotNetSession_.NativeError();
      IFMEORectangle last = (IFMEORectangle)rectangleList_[rectangleList_.Count - 1];
      rectangleList_.RemoveAt(rectangleList_.Count - 1);
      return last;
    }

    public bool Contains(IFMEORectangle rectangle)
    {
      return fmeRectangleVector_->contains(FMEORectangle.NativeRectangle(rectangle, "Contains()"));
    }

    public void Clear()
    {
      fmeRectangleVector_->clear();
      rectangleList_.Clear();
    }

    public void ClearAndDispose()
    {
      foreach (IFMEORectangle rectangle in rectangleList_)
        rectangle.Dispose();
      Clear();
    }

    private void dispose()
    {
      Native.Destroy(fmeRectangleVector_);
      dotNetSession_.RemoveRectangleVectorRef(this);
      fmeRectangleVector_ = null;
    }
  }
}
