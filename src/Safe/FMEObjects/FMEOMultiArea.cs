/*
 * Wraps a native multi-area, a collection of area parts, for the .NET geometry API. Appending
 * hands a part to the native collection and clears its wrapper's ownership. Parts read by index or
 * through an iterator are borrowed, while the removed last part is owned by the caller. Offset,
 * rotation and scaling go through the generic native geometry interface, and the plane tests
 * convert the .NET normal vector with FMEOGeometryTools.Vector. Iterators are kept in a table on
 * the multi-area; the constructor registers with the session's geometry tools and DisposeImpl
 * undoes it.
 */
using System;
using System.Collections;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOMultiArea : IFMEOMultiArea
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IMultiArea *fmeMultiArea_;

    /// <summary>
    /// Every iterator from GetIterator, keyed by itself, so each stays reachable while this
    /// multi-area is.
    /// </summary>
    private Hashtable iterators_;

    /// <summary>
    /// True when disposing this wrapper must also destroy the native multi-area.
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
      
      visitor.VisitMultiArea(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference.
    /// </summary>
    internal unsafe FMEOMultiArea(FMEOSession session,
                                  fme.v1_1.IMultiArea *fmeMultiArea,
                                  bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeMultiArea_ = fmeMultiArea;
      
      iterators_ = new Hashtable(5, 1.0f);
      
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddMultiAreaReference(this);
    }

    internal unsafe fme.v1_1.IMultiArea *NativeFMEMultiArea
    {
      get { return fmeMultiArea_; }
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
        // Only explicit disposal (true) releases the native multi-area.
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

  internal sealed unsafe partial class FMEOMultiArea : FMEOGeometryBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeMultiArea_;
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
      get { return fmeMultiArea_->noOfParts(); }
    }

    public void AppendPart(IFMEOArea area)
    {
      // Check runs before ownership moves; if it throws, the supplied area's wrapper keeps its
      // ownership.
      Check(fmeMultiArea_->appendPart((fme.v1_1.IArea*)NativeGeometry(area, "AppendPart")));
      FMEOGeometryTools.ChangeGeometryOwnership(area, false);
    }

    public IFMEOArea GetPartAt(uint index)
    {
      // Borrowed: the part stays in the collection, so its wrapper does not own it.
      return (IFMEOArea)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiArea_->getPartAt(index),
                                               false);
    }

    public IFMEOArea RemoveLastPart()
    {
      // The removed part leaves the collection, so its wrapper is created owning it.
      return (IFMEOArea)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeMultiArea_->removeLastPart(),
                                               true);
    }

    public void Offset(IFMEOPoint offsetPoint)
    {
      // Uses NativeFMEGeometry, the same native object seen through the generic IGeometry
      // interface; the point name passed on is the caller's operation name.
      NativeFMEGeometry->offset(NativePoint(offsetPoint, "Offset"));
    }

    public void Rotate2D(IFMEOPoint center, double angle)
    {
      NativeFMEGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle);
    }

    public void Scale(double xScale, double yScale, double zScale)
    {
      // Scale factors go per axis; (2, 2, 1) doubles X and Y and leaves Z unchanged.
      NativeFMEGeometry->scale(xScale, yScale, zScale);
    }

    public IFMEOAreaIterator GetIterator()
    {
      FMEOAreaIterator iterator = new FMEOAreaIterator(dotNetSession_, this, fmeMultiArea_->getIterator());
      // Hashtable.Add throws on a repeated key; each call makes a new iterator, so keys never
      // repeat.
      iterators_.Add(iterator, iterator);
      return iterator;
    }

    public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD)
    {
      // The normal vector is converted by FMEOGeometryTools.Vector before the native test; valD is
      // passed unchanged.
      return fmeMultiArea_->isInPlane(tolerance, FMEOGeometryTools.Vector(normalVector), valD);
    }

    public double CalculateD(double tolerance, FMEOCoord3D normalVector)
    {
      return fmeMultiArea_->calculateD(tolerance, FMEOGeometryTools.Vector(normalVector));
    }

    public bool IsPlanar(double tolerance)
    {
      bool planar;
      // Check receives the native result; the planarity answer itself comes back through the out
      // argument.
      Check(fmeMultiArea_->isPlanar(tolerance, out planar));
      return planar;
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native multi-area; every wrapper unregisters and
      // clears its pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeMultiArea_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiAreaReference(this);
      fmeMultiArea_ = null;
    }
  }
}
