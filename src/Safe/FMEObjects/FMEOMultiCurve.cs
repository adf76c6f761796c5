/*
 * Wraps a native multi-curve, a collection of curve parts, for the .NET geometry API. Appending
 * hands a curve to the native collection and clears its wrapper's ownership. Parts read by index
 * or through an iterator are borrowed, while the removed last part is owned by the caller. Offset,
 * rotation and scaling go through the generic native geometry interface. Iterators are kept in a
 * table on the multi-curve; the constructor registers with the session's geometry tools and
 * DisposeImpl undoes it, destroying the native object only when owned.
 */
using System;
using System.Collections;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOMultiCurve : IFMEOMultiCurve
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IMultiCurve *fmeMultiCurve_;

    /// <summary>
    /// Every iterator from GetIterator, keyed by itself, so each stays reachable while this
    /// multi-curve is.
    /// </summary>
    private Hashtable iterators_;

    /// <summary>
    /// True when disposing this wrapper must also destroy the native multi-curve.
    /// </summary>
    private bool ownsNative_;

    #endregion

    /// <summary>
    /// Accept visitor, as part of the visitor pattern for geometry
    /// </summary>
    /// <param name="visitor">the visitor</param>
    public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
    {
      if(visitor == null)
      {
        throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
      }
      // Geometry visitors must be version 1; a mismatch throws with both numbers.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitMultiCurve(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference.
    /// </summary>
    internal unsafe FMEOMultiCurve(FMEOSession session,
                                   fme.v1_1.IMultiCurve *fmeMultiCurve,
                                   bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeMultiCurve_ = fmeMultiCurve;
      
      iterators_ = new Hashtable(5, 1.0f);
      
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddMultiCurveReference(this);
    }

    internal unsafe fme.v1_1.IMultiCurve *NativeFMEMultiCurve
    {
      get { return fmeMultiCurve_; }
    }

    internal bool OwnsNative
    {
      get { return ownsNative_; }
      set { ownsNative_ = value; }
    }
    
    #endregion
    
    /// <remarks>
    /// You should never need to call this. The interface object
    /// will handle all of this for you.
    /// </remarks>
    protected void Dispose(bool disposing)
    {
      if(disposing == true)
      {
        // Only explicit disposal (true) releases the native multi-curve.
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

  internal sealed unsafe partial class FMEOMultiCurve : FMEOGeometryBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeMultiCurve_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public int NoOfParts
    {
      get { return fmeMultiCurve_->noOfParts(); }
    }

    public void AppendPart(IFMEOCurve curve)
    {
      // Check runs before ownership moves; if it throws, the supplied curve's wrapper keeps its
      // ownership.
      Check(fmeMultiCurve_->appendPart((fme.v1_1.ICurve*)NativeGeometry(curve, "AppendPart")));
      FMEOGeometryTools.ChangeGeometryOwnership(curve, false);
    }

    public IFMEOCurve GetPartAt(uint index)
    {
      // Borrowed: the curve stays in the collection and its wrapper does not own it.
      return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiCurve_->getPartAt(index),
                                                false);
    }

    public IFMEOCurve RemoveLastPart()
    {
      // The removed curve leaves the collection, so its wrapper is created owning it.
      return (IFMEOCurve)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiCurve_->removeLastPart(),
                                                true);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
      // Goes through the generic IGeometry view of the same native object.
      NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
      NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public IFMEOCurveIterator GetIterator()
    {
      FMEOCurveIterator iterator = new FMEOCurveIterator(dotNetSession_, this, fmeMultiCurve_->getIterator());
      // Hashtable.Add throws on a repeated key; each call makes a new iterator, so keys never
      // repeat.
      iterators_.Add(iterator, iterator);
      return iterator;
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native multi-curve; every wrapper unregisters and
      // clears its pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeMultiCurve_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiCurveReference(this);
      fmeMultiCurve_ = null;
    }
  }
}
