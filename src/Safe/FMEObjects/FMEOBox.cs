/*
 * Exposes a native box solid to the .NET geometry API: its two local corner points, size, centre
 * and optional transformation matrix. Getters turn the native three-element coordinate arrays into
 * FMEOCoord3D values, and setters send X, Y and Z back as separate numbers. Conversions to a
 * boundary-representation solid or an extrusion, and the corner points, come back as new wrappers
 * that own their native objects. The constructor registers the wrapper with the session's geometry
 * tools, and DisposeImpl unregisters it, destroying the native box only when this wrapper owns it.
 */
using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOBox : IFMEOBox
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IBox *fmeBox_;
    /// <summary>
    /// True when this wrapper's disposal must also destroy the native box.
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
      // Geometry visitors must be version 1; anything else throws with the expected and received
      // versions.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitBox(this);
    }

    /// <summary>
    /// Accept visitor, as part of the visitor pattern for simple solids
    /// </summary>
    /// <param name="simpleSolidVisitor">the visitor</param>
    public void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor simpleSolidVisitor)
    {
      if(simpleSolidVisitor == null)
      {
        throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied IFMEOSimpleSolidVisitor was NULL.");
      }
      // Simple-solid visitors must be version 3 exactly.
      if(simpleSolidVisitor.Version != (int) FMEOSimpleSolidVisitorVersion.FME_SIMPLESOLID_VISITOR_VERSION_3)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSimpleSolidVisitor. Version ");
        sb.Append((int) FMEOSimpleSolidVisitorVersion.FME_SIMPLESOLID_VISITOR_VERSION_3);
        sb.Append(" expected. Version ");
        sb.Append(simpleSolidVisitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      simpleSolidVisitor.VisitBox(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl undoes this.
    /// </summary>
    internal unsafe FMEOBox(FMEOSession session, fme.v1_1.IBox *fmeBox, bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeBox_ = fmeBox;
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddBoxReference(this);
    }

    internal unsafe fme.v1_1.IBox *NativeFMEBox
    {
      get { return fmeBox_; }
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
        // Only explicit disposal (true) releases the native box.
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

  internal sealed unsafe partial class FMEOBox : FMEOSolidBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeBox_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public IFMEOBRepSolid AsBrepSolidCopy
    {
      // asBrepSolidCopy yields a new native solid, so the wrapper is created owning it and the box
      // itself is unchanged.
      get { return new FMEOBRepSolid(dotNetSession_, fmeBox_->asBrepSolidCopy(), true); }
    }

    public IFMEOExtrusion AsExtrusion
    {
      // The native extrusion is wrapped as owned by the returned object.
      get { return new FMEOExtrusion(dotNetSession_, fmeBox_->asExtrusion(), true); }
    }

    public double LocalLength
    {
      // Index 0 of the native local size; width and height read indices 1 and 2. Each of these
      // properties fetches the whole array again.
      get { return fmeBox_->getLocalSize()[0]; }
    }

    public double LocalWidth
    {
      get { return fmeBox_->getLocalSize()[1]; }
    }

    public double LocalHeight
    {
      get { return fmeBox_->getLocalSize()[2]; }
    }

    public double[] LocalSize
    {
      get { return fmeBox_->getLocalSize(); }
    }

    public FMEOCoord3D CenterPointXYZ
    {
      get { return Coord(fmeBox_->getCenter()); }
    }

    /// <summary>
    /// Min and max are aliases: min maps to the first local point (flag true), max to the second
    /// (flag false); nothing here checks that the first corner is the smaller one.
    /// </summary>
    public FMEOCoord3D LocalMinPointXYZ
    {
      get { return LocalFirstPointXYZ; }
      set { LocalFirstPointXYZ = value; }
    }

    public FMEOCoord3D LocalMaxPointXYZ
    {
      get { return LocalSecondPointXYZ; }
      set { LocalSecondPointXYZ = value; }
    }

    public FMEOCoord3D LocalFirstPointXYZ
    {
      get { return Coord(fmeBox_->getLocalPoint(true)); }
      set { SetLocalPoint(true, value); }
    }

    public FMEOCoord3D LocalSecondPointXYZ
    {
      get { return Coord(fmeBox_->getLocalPoint(false)); }
      set { SetLocalPoint(false, value); }
    }

    public IFMEOPoint LocalMinPoint
    {
      // getLocalCorner(true) gives the min corner, false the max; the point wrapper owns the
      // native point it receives.
      get { return new FMEOPoint(dotNetSession_, fmeBox_->getLocalCorner(true), true); }
    }

    public IFMEOPoint LocalMaxPoint
    {
      get { return new FMEOPoint(dotNetSession_, fmeBox_->getLocalCorner(false), true); }
    }

    public double[,] TransformationMatrix
    {
      // The matrix is passed straight between .NET and the native box.
      get { return fmeBox_->getTransformationMatrix(); }
      set { fmeBox_->setTransformationMatrix(value); }
    }

    public bool HasTransformationMatrix()
    {
      return fmeBox_->hasTransformationMatrix();
    }

    public void RemoveTransformationMatrix()
    {
      fmeBox_->removeTransformationMatrix();
    }

    /// <summary>
    /// Expects X, Y and Z at indices 0 to 2; a shorter array throws IndexOutOfRangeException.
    /// </summary>
    private static FMEOCoord3D Coord(double[] point)
    {
      return new FMEOCoord3D(point[0], point[1], point[2]);
    }

    /// <summary>
    /// Shared by both local-point setters; the flag picks which corner is written.
    /// </summary>
    private void SetLocalPoint(bool first, FMEOCoord3D point)
    {
      // A null coordinate throws FMEOException naming the property: LocalFirstPointXYZ when first
      // is true, otherwise LocalSecondPointXYZ.
      if (point == null)
        throw new FMEOException(0, first ? "LocalFirstPointXYZ" : "LocalSecondPointXYZ");
      fmeBox_->setLocalPoint(first, point.X, point.Y, point.Z);
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native box; every wrapper unregisters and clears its
      // pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeBox_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveBoxReference(this);
      fmeBox_ = null;
    }
  }
}
