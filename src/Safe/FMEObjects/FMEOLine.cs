using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOLine : IFMEOLine
  {
    #region Members

    /// <summary>
    /// Kept so the wrapper can reach the session's geometry tools, which hold a reference to this
    /// object from construction on.
    /// </summary>
    private FMEOSession dotNetSession_;
    /// <summary>
    /// Raw pointer to the native line. This class never frees it directly; release happens through
    /// DisposeImpl.
    /// </summary>
    private unsafe fme.v1_1.ILine *fmeLine_;
    /// <summary>
    /// True when this wrapper is responsible for releasing the native line; callers can clear it
    /// after handing ownership elsewhere.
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
      // A visitor built for any other interface version is rejected before dispatch, so it is
      // never called with a method layout it was not written against.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      // Dispatch to the line-specific overload; the null and version checks above must come first.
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
      // The curve visitor has its own version number, separate from the geometry visitor's.
      if(visitor.Version != (int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOCurveVisitor. Version ");
        sb.Append((int) FMEOCurveVisitorVersion.FME_CURVE_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      // The same VisitLine name is resolved on the curve visitor interface here, not the geometry
      // one.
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
      // Segment visitors are checked against the segment version constant only.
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
    /// The native pointer is stored as given, with no null check. Registering with the geometry
    /// tools last means an exception from that call leaves a fully assigned object that was never
    /// registered.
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

    /// <summary>
    /// Settable so ownership can move after construction, which changes what disposal releases.
    /// </summary>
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
    protected void Dispose(bool bThrowExceptions)
    {
      // Cleanup runs only when the flag is true; a false call does nothing at all.
      if(bThrowExceptions == true)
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

    public int NoOfPoints { get { throw new NotImplementedException(); } }
    public void AppendLine(IFMEOLine line) { throw new NotImplementedException(); }
    public void AppendPoint(IFMEOPoint point) { throw new NotImplementedException(); }
    public void AppendPoint2D(FMEOCoord2D pointCoords) { throw new NotImplementedException(); }
    public void AppendPoint3D(FMEOCoord3D pointCoords) { throw new NotImplementedException(); }
    public void AppendPoints2D(uint numOfPoints, FMEOCoord2D[] points) { throw new NotImplementedException(); }
    public void AppendPoints3D(uint numOfPoints, FMEOCoord3D[] points) { throw new NotImplementedException(); }
    public void AppendPointXY(double x, double y) { throw new NotImplementedException(); }
    public void AppendPointXYZ(double x, double y, double z) { throw new NotImplementedException(); }
    public void AppendPointsXY(uint numOfPoints, double[] x, double[] y) { throw new NotImplementedException(); }
    public void AppendPointsXYZ(uint numOfPoints, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
    public void GetNamedMeasureValues(string measureName, double[] measureValues) { throw new NotImplementedException(); }
    public void SetNamedMeasure(string measureName, double[] measureValues) { throw new NotImplementedException(); }
    public void GetDefaultMeasureValues(double[] measureValues) { throw new NotImplementedException(); }
    public void SetDefaultMeasure(double[] measureValues) { throw new NotImplementedException(); }
    public void GetPointAt(uint index, IFMEOPoint point) { throw new NotImplementedException(); }
    public void SetPointAt(uint index, IFMEOPoint point) { throw new NotImplementedException(); }
    public void GetPointAt2D(uint index, FMEOCoord2D coords) { throw new NotImplementedException(); }
    public void GetPointAt3D(uint index, FMEOCoord3D coords) { throw new NotImplementedException(); }
    public unsafe void GetPointAtXY(uint index, double* x, double* y) { throw new NotImplementedException(); }
    public unsafe void GetPointAtXYZ(uint index, double* x, double* y, double* z) { throw new NotImplementedException(); }
    public void SetPointAt2D(uint index, FMEOCoord2D coords) { throw new NotImplementedException(); }
    public void SetPointAt3D(uint index, FMEOCoord3D coords) { throw new NotImplementedException(); }
    public void SetPointAtXY(uint index, double x, double y) { throw new NotImplementedException(); }
    public void SetPointAtXYZ(uint index, double x, double y, double z) { throw new NotImplementedException(); }
    public IFMEOPoint RemovePointAt(uint index) { throw new NotImplementedException(); }
    public void GetPointsXY(double[] x, double[] y) { throw new NotImplementedException(); }
    public void GetPointsXYZ(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
    public void Reset() { throw new NotImplementedException(); }
    public void ResetXYZ(uint numOfPoints, double[] x, double[] y, double[] z, bool is3D) { throw new NotImplementedException(); }

    private void DisposeImpl()
    {
      if (ownsNative_)
      {
        Native.Destroy(fmeLine_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveLineReference(this);
      fmeLine_ = null;
    }
  }
}
