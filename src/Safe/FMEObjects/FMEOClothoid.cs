/*
 * Wraps a native clothoid segment for the .NET API, exposing its start and end curvature, local
 * length, start direction, start point, end Z, measures and optional transformation matrix. Most
 * properties forward a getter and setter pair to the native object; the start point comes out as a
 * three-element array and goes in as separate X, Y and Z. Native calls that report a result pass
 * it to Check. Measures are reached through the segment interface of the same native object. The
 * constructor registers the wrapper with the session's geometry tools, and DisposeImpl undoes
 * that, destroying the native clothoid only when owned.
 */
using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOClothoid : IFMEOClothoid
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IClothoid *fmeClothoid_;
    /// <summary>
    /// True when disposing this wrapper must also destroy the native clothoid.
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
      // The clothoid can be visited as geometry, curve or segment; each acceptor checks its own
      // visitor version, all version 1.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitClothoid(this);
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
      // Curve visitors must be version 1 exactly, or FMEOException is thrown.
      if(visitor.Version != (int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOCurveVisitor. Version ");
        sb.Append((int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitClothoid(this);
    }

    /// <summary>
    /// Accept visitor, as part of the visitor pattern for segments
    /// </summary>
    /// <param name="visitor">the visitor</param>
    public void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor)
    {
      if(visitor == null)
      {
        throw new FMEOException("AcceptSegmentVisitor(): The supplied IFMEOSegmentVisitor was NULL.");
      }
      // Segment visitors must be version 1 exactly, or FMEOException is thrown.
      if(visitor.Version != (int) FMEOSegmentVisitorVersion.FME_SEGMENT_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSegmentVisitor. Version ");
        sb.Append((int) FMEOSegmentVisitorVersion.FME_SEGMENT_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitClothoid(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference again.
    /// </summary>
    internal unsafe FMEOClothoid(FMEOSession session, fme.v1_1.IClothoid *fmeClothoid, bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeClothoid_ = fmeClothoid;
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddClothoidReference(this);
    }

    internal unsafe fme.v1_1.IClothoid *NativeFMEClothoid
    {
      get { return fmeClothoid_; }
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
      // Only a call with true releases the native clothoid.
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

  internal sealed unsafe partial class FMEOClothoid : FMEOCurveBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeClothoid_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public double EndCurvature
    {
      get { return fmeClothoid_->getEndCurvature(); }
      set { fmeClothoid_->setEndCurvature(value); }
    }

    public double LocalLength
    {
      get { return fmeClothoid_->getLocalLength(); }
      set { fmeClothoid_->setLocalLength(value); }
    }

    public double LocalEndZ
    {
      get { return fmeClothoid_->getLocalEndZ(); }
      set { fmeClothoid_->setLocalEndZ(value); }
    }

    public FMEOCoord2D LocalStartCoordXY
    {
      get
      {
        // The native start point holds X, Y, Z; the 2D view returns only the first two.
        double[] start = fmeClothoid_->getLocalStartCoord();
        return new FMEOCoord2D(start[0], start[1]);
      }
      // Keeps the current Z: it reads the stored start point and resends its third element, so
      // setting (3, 4) on a start of (1, 2, 7) gives (3, 4, 7).
      set { fmeClothoid_->setLocalStartCoord(value.X, value.Y, fmeClothoid_->getLocalStartCoord()[2]); }
    }

    public FMEOCoord3D LocalStartCoordXYZ
    {
      get
      {
        double[] start = fmeClothoid_->getLocalStartCoord();
        return new FMEOCoord3D(start[0], start[1], start[2]);
      }
      // Writes all three coordinates, replacing Z as well.
      set { fmeClothoid_->setLocalStartCoord(value.X, value.Y, value.Z); }
    }

    public double StartDirection
    {
      get { return fmeClothoid_->getStartDirection(); }
      set { fmeClothoid_->setStartDirection(value); }
    }

    public double StartCurvature
    {
      get { return fmeClothoid_->getStartCurvature(); }
      set { fmeClothoid_->setStartCurvature(value); }
    }

    public double[,] TransformationMatrix
    {
      get { return fmeClothoid_->getTransformationMatrix(); }
      // The native result of setting the matrix goes through Check.
      set { Check(fmeClothoid_->setTransformationMatrix(value)); }
    }

    public bool HasTransformationMatrix()
    {
      return fmeClothoid_->hasTransformationMatrix();
    }

    public void RemoveTransformationMatrix()
    {
      // Removal result also goes through Check.
      Check(fmeClothoid_->removeTransformationMatrix());
    }

    public void GetNamedMeasureValues(string measureName, ref double startPointValue, ref double endPointValue)
    {
      // The native call also returns a middle value, read into this local and dropped; only start
      // and end reach the caller.
      double mid;
      // The clothoid pointer is reinterpreted as an ISegment to reach the segment measure calls;
      // the out arguments fill the caller's ref variables directly.
      Check(((fme.v1_1.ISegment*)fmeClothoid_)->getNamedMeasureValues(measureName, out startPointValue, out mid,
                                                                      out endPointValue));
    }

    /// <summary>
    /// Sets only the start and end values of the named measure; no middle value is passed, and no
    /// result is checked.
    /// </summary>
    public void SetNamedMeasure(string measureName, double startPointValue, double endPointValue)
    {
      ((fme.v1_1.ISegment*)fmeClothoid_)->setNamedMeasure(measureName, startPointValue, endPointValue);
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native clothoid; every wrapper unregisters and clears
      // its pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeClothoid_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveClothoidReference(this);
      fmeClothoid_ = null;
    }
  }
}
