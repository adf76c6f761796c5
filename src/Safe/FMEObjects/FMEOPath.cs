/*
 * Wraps a native path, a curve built from joined segments, for the .NET geometry API. Curves
 * appended, with or without snapping, are handed to the native path and their ownership changed
 * through ChangeCurveOwnership. Parts read by index are borrowed segments, and the removed end
 * part is owned by the caller. Each extend call ends in the native extendToPoints with a jagged
 * array of three-element points and a 3D flag. Iterators are kept in a table on the path; the
 * constructor registers with the session's geometry tools and DisposeImpl undoes it.
 */
using System;
using System.Collections;
using System.Linq;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOPath : IFMEOPath
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IPath *fmePath_;

    /// <summary>
    /// Every iterator from GetIterator, keyed by itself, so each stays reachable while this path
    /// is.
    /// </summary>
    private Hashtable iterators_;

    /// <summary>
    /// True when disposing this wrapper must also destroy the native path.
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
      // The path can be visited as geometry or as a curve; both require visitor version 1.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitPath(this);
    }

    /// <summary>
    /// Accept visitor, as part of the visitor pattern for curves
    /// </summary>
    /// <param name="visitor">the visitor</param>
    public void AcceptCurveVisitor(IFMEOCurveVisitor visitor)
    {
      if(visitor == null)
      {
        throw new FMEOException("AcceptCurveVisitor(): The supplied IFMEOCurveVisitor was NULL.");
      }
      if(visitor.Version != (int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOCurveVisitor. Version ");
        sb.Append((int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitPath(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference.
    /// </summary>
    internal unsafe FMEOPath(FMEOSession session, fme.v1_1.IPath *fmePath, bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmePath_ = fmePath;
      
      iterators_ = new Hashtable(5, 1.0f);
      
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddPathReference(this);
    }

    internal unsafe fme.v1_1.IPath *NativeFMEPath
    {
      get { return fmePath_; }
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
        // Only explicit disposal (true) releases the native path.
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

  internal sealed unsafe partial class FMEOPath : FMEOCurveBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmePath_;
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
      get { return fmePath_->noOfParts(); }
    }

    public void AppendPart(IFMEOCurve curve)
    {
      fmePath_->appendPart((fme.v1_1.ICurve*)NativeGeometry(curve, "AppendPart"));
      // Ownership is changed through ChangeCurveOwnership here rather than
      // ChangeGeometryOwnership, and no native result is checked.
      FMEOGeometryTools.ChangeCurveOwnership(curve, false);
    }

    public void AppendPartWithSnapping(IFMEOCurve curve)
    {
      fmePath_->appendPartWithSnapping((fme.v1_1.ICurve*)NativeGeometry(curve, "AppendPartWithSnapping"));
      // Same handover as AppendPart, but through the snapping variant of the native call.
      FMEOGeometryTools.ChangeCurveOwnership(curve, false);
    }

    public IFMEOSegment GetPartAt(uint index)
    {
      // Cast to IFMEOSegment, so the wrapper made for the part must implement it; the part stays
      // in the path and is borrowed.
      return (IFMEOSegment)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmePath_->getPartAt(index),
                                                  false);
    }

    public void ExtendToPoint(IFMEOPoint point)
    {
      // Reads X, Y, Z from the native point and takes the 3D flag from the point, so a 2D point
      // extends with is3D false.
      fme.v1_1.IPoint* p = NativePoint(point, "ExtendToPoint");
      ExtendTo(point.Is3D(), p->getX(), p->getY(), p->getZ());
    }

    public void ExtendToPointXY(double x, double y)
    {
      // Z is sent as 0 with is3D false.
      ExtendTo(false, x, y, 0);
    }

    public void ExtendToPointXYZ(double x, double y, double z)
    {
      ExtendTo(true, x, y, z);
    }

    public void ExtendToPointsXY(FMEOCoord2D[] coords)
    {
      // Each coordinate becomes a three-element array with Z 0, so [(1,2),(3,4)] becomes
      // [[1,2,0],[3,4,0]]; a null coords array throws ArgumentNullException from Select.
      Check(fmePath_->extendToPoints(coords.Select(c => new[] { c.X, c.Y, 0 }).ToArray(), false));
    }

    public void ExtendToPointsXYZ(FMEOCoord3D[] coords)
    {
      // Same conversion keeping each Z, sent with is3D true.
      Check(fmePath_->extendToPoints(coords.Select(c => new[] { c.X, c.Y, c.Z }).ToArray(), true));
    }

    public IFMEOSegment RemoveEndPart()
    {
      // The end part leaves the path, so its wrapper is created owning it.
      return (IFMEOSegment)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmePath_->removeEndPart(), true);
    }

    public IFMEOSegmentIterator GetIterator()
    {
      FMEOSegmentIterator iterator = new FMEOSegmentIterator(dotNetSession_, this, fmePath_->getIterator());
      // The indexer adds or overwrites, so unlike Add it never throws on a repeated key.
      iterators_[iterator] = iterator;
      return iterator;
    }

    /// <summary>
    /// Single-point helper shared by the extend methods that take one point.
    /// </summary>
    private void ExtendTo(bool is3D, double x, double y, double z)
    {
      // Wraps the point as a one-element jagged array, so ExtendToPointXY(5, 6) sends [[5,6,0]]
      // with is3D false.
      Check(fmePath_->extendToPoints(new[] { new[] { x, y, z } }, is3D));
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native path; every wrapper unregisters and clears its
      // pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmePath_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePathReference(this);
      fmePath_ = null;
    }
  }
}
