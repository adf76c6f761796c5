/*
 * Wraps a native line, an ordered list of points with optional Z and named measures, for the .NET
 * geometry API. Most append, get and set overloads end in one of a few native calls: appendPoints,
 * getPointAtXYZ, setPointAtXYZ and getPoints, which take or give X, Y and Z as separate values or
 * as parallel arrays. The 2D variants send null for a Z array or NaN for a single Z, or drop the Z
 * they read back. Native results pass through Check. The constructor registers with the session's
 * geometry tools and DisposeImpl unregisters, destroying the native line only when owned.
 */
using System;
using System.Linq;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOLine : IFMEOLine
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.ILine *fmeLine_;
    /// <summary>
    /// True when disposing this wrapper must also destroy the native line.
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
      // The line can be visited as geometry, curve or segment; each acceptor requires its own
      // visitor version 1.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitLine(this);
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
      // Curve visitors must be version 1 exactly.
      if(visitor.Version != (int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOCurveVisitor. Version ");
        sb.Append((int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitLine(this);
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
      // Segment visitors must be version 1 exactly.
      if(visitor.Version != (int) FMEOSegmentVisitorVersion.FME_SEGMENT_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSegmentVisitor. Version ");
        sb.Append((int) FMEOSegmentVisitorVersion.FME_SEGMENT_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitLine(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference.
    /// </summary>
    internal unsafe FMEOLine(FMEOSession session, fme.v1_1.ILine *fmeLine, bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeLine_ = fmeLine;
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddLineReference(this);
    }

    internal unsafe fme.v1_1.ILine *NativeFMELine
    {
      get { return fmeLine_; }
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
        // Only explicit disposal (true) releases the native line.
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

  internal sealed unsafe partial class FMEOLine : FMEOCurveBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeLine_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public int NoOfPoints
    {
      get { return fmeLine_->noOfPoints(); }
    }

    public void AppendLine(IFMEOLine line)
    {
      fmeLine_->appendLine((fme.v1_1.ILine*)NativeGeometry(line, "AppendLine"));
    }

    public void AppendPoint(IFMEOPoint point)
    {
      fmeLine_->appendPoint(NativePoint(point, "AppendPoint"));
    }

    /// <summary>
    /// Routed through AppendPointXY, so it ends in a one-point appendPoints call with no Z array.
    /// </summary>
    public void AppendPoint2D(FMEOCoord2D pointCoords)
    {
      AppendPointXY(pointCoords.X, pointCoords.Y);
    }

    public void AppendPoint3D(FMEOCoord3D pointCoords)
    {
      // Routed through AppendPointXYZ, which sends a one-element Z array.
      AppendPointXYZ(pointCoords.X, pointCoords.Y, pointCoords.Z);
    }

    public void AppendPoints2D(uint numOfPoints, FMEOCoord2D[] points)
    {
      // Splits the coordinates into parallel X and Y arrays, so [(1,2),(3,4)] becomes x=[1,3] and
      // y=[2,4]; a null points array sends null for both. numOfPoints is sent as given, not taken
      // from the array length.
      Check(fmeLine_->appendPoints(numOfPoints, points?.Select(p => p.X).ToArray(), points?.Select(p => p.Y).ToArray(),
                                   null));
    }

    public void AppendPoints3D(uint numOfPoints, FMEOCoord3D[] points)
    {
      // Same split with a Z array too; when points is null, X and Y go as null but Z goes as an
      // empty array.
      Check(fmeLine_->appendPoints(numOfPoints, points?.Select(p => p.X).ToArray(), points?.Select(p => p.Y).ToArray(),
                                   points?.Select(p => p.Z).ToArray() ?? new double[0]));
    }

    public void AppendPointXY(double x, double y)
    {
      // One-element X and Y arrays with a null Z array; AppendPointXYZ differs only by sending a
      // one-element Z array.
      Check(fmeLine_->appendPoints(1, new[] { x }, new[] { y }, null));
    }

    public void AppendPointXYZ(double x, double y, double z)
    {
      Check(fmeLine_->appendPoints(1, new[] { x }, new[] { y }, new[] { z }));
    }

    public void AppendPointsXY(uint numOfPoints, double[] x, double[] y)
    {
      // Z is sent as null, so only X and Y are appended.
      Check(fmeLine_->appendPoints(numOfPoints, x, y, null));
    }

    public void AppendPointsXYZ(uint numOfPoints, double[] x, double[] y, double[] z)
    {
      // A null z becomes an empty array, so this overload never sends a null Z array, unlike
      // AppendPointsXY.
      Check(fmeLine_->appendPoints(numOfPoints, x, y, z ?? new double[0]));
    }

    public void GetNamedMeasureValues(string measureName, double[] measureValues)
    {
      Check(fmeLine_->getNamedMeasureValues(measureName, measureValues));
    }

    public void SetNamedMeasure(string measureName, double[] measureValues)
    {
      Check(fmeLine_->setNamedMeasure(measureName, measureValues));
    }

    public void GetDefaultMeasureValues(double[] measureValues)
    {
      GetNamedMeasureValues("", measureValues);
    }

    public void SetDefaultMeasure(double[] measureValues)
    {
      SetNamedMeasure("", measureValues);
    }

    public void GetPointAt(uint index, IFMEOPoint point)
    {
      // The supplied point is the destination of the native call; no new point wrapper is created.
      Check(fmeLine_->getPointAt(index, NativePoint(point, "GetPointAt")));
    }

    public void SetPointAt(uint index, IFMEOPoint point)
    {
      Check(fmeLine_->setPointAt(index, NativePoint(point, "SetPointAt")));
    }

    public void GetPointAt2D(uint index, FMEOCoord2D coords)
    {
      double x, y, z;
      // Reads all three coordinates and discards Z; the caller's coords object is updated in
      // place.
      Check(fmeLine_->getPointAtXYZ(index, out x, out y, out z));
      coords.X = x;
      coords.Y = y;
    }

    public void GetPointAt3D(uint index, FMEOCoord3D coords)
    {
      double x, y, z;
      // All three values from the native point are copied into the caller's coords.
      Check(fmeLine_->getPointAtXYZ(index, out x, out y, out z));
      coords.X = x;
      coords.Y = y;
      coords.Z = z;
    }

    public unsafe void GetPointAtXY(uint index, double* x, double* y)
    {
      double z;
      // Writes X and Y through the caller's pointers, which must point at writable doubles; Z is
      // read into a local and dropped.
      Check(fmeLine_->getPointAtXYZ(index, out *x, out *y, out z));
    }

    public unsafe void GetPointAtXYZ(uint index, double* x, double* y, double* z)
    {
      Check(fmeLine_->getPointAtXYZ(index, out *x, out *y, out *z));
    }

    public void SetPointAt2D(uint index, FMEOCoord2D coords)
    {
      SetPointAtXY(index, coords.X, coords.Y);
    }

    public void SetPointAt3D(uint index, FMEOCoord3D coords)
    {
      SetPointAtXYZ(index, coords.X, coords.Y, coords.Z);
    }

    public void SetPointAtXY(uint index, double x, double y)
    {
      // NaN is sent for Z, so SetPointAtXY(2, 1.5, 3.0) asks the native line to set point 2 to
      // (1.5, 3.0, NaN).
      Check(fmeLine_->setPointAtXYZ(index, x, y, double.NaN));
    }

    public void SetPointAtXYZ(uint index, double x, double y, double z)
    {
      Check(fmeLine_->setPointAtXYZ(index, x, y, z));
    }

    public IFMEOPoint RemovePointAt(uint index)
    {
      fme.v1_1.IPoint* point = fmeLine_->removePointAt(index);
      // A null native result reaches Check as false; otherwise the removed point is returned in a
      // wrapper that owns it.
      Check(point != null);
      return new FMEOPoint(dotNetSession_, point, true);
    }

    public void GetPointsXY(double[] x, double[] y)
    {
      // Null Z array: only X and Y are requested.
      Check(fmeLine_->getPoints(x, y, null));
    }

    public void GetPointsXYZ(double[] x, double[] y, double[] z)
    {
      // A null z is replaced by an empty array before the native call.
      Check(fmeLine_->getPoints(x, y, z ?? new double[0]));
    }

    public void Reset()
    {
      fmeLine_->reset();
    }

    public void ResetXYZ(uint numOfPoints, double[] x, double[] y, double[] z, bool is3D)
    {
      // The is3D flag travels with the arrays, so the native call decides from it whether z is
      // used.
      Check(fmeLine_->resetXYZ(numOfPoints, x, y, z, is3D));
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native line; every wrapper unregisters and clears its
      // pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeLine_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveLineReference(this);
      fmeLine_ = null;
    }
  }
}
