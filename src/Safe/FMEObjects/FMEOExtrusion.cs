/*
 * Wraps a native extrusion solid, a base face swept along a vector, for the .NET geometry API. The
 * base face can be read as a borrowed face or as an owned copy, and the end cap only as an owned
 * copy. The vector leaves as a three-element array and goes in as separate components. A face
 * assigned as the base is handed to the native extrusion, after which its wrapper no longer owns
 * it. The constructor registers with the session's geometry tools and DisposeImpl unregisters,
 * destroying the native extrusion only when owned.
 */
using System;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOExtrusion : IFMEOExtrusion
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IExtrusion *fmeExtrusion_;
    /// <summary>
    /// True when disposing this wrapper must also destroy the native extrusion.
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
      
      visitor.VisitExtrusion(this);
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
      
      simpleSolidVisitor.VisitExtrusion(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference.
    /// </summary>
    internal unsafe FMEOExtrusion(FMEOSession session, 
                                  fme.v1_1.IExtrusion *fmeExtrusion,
                                  bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeExtrusion_ = fmeExtrusion;
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddExtrusionReference(this);
    }

    internal unsafe fme.v1_1.IExtrusion *NativeFMEExtrusion
    {
      get { return fmeExtrusion_; }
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

  internal sealed unsafe partial class FMEOExtrusion : FMEOSolidBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeExtrusion_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public IFMEOBRepSolid AsBRepSolidCopy
    {
      // The native conversion makes a new solid, so the returned wrapper owns it.
      get { return new FMEOBRepSolid(dotNetSession_, fmeExtrusion_->asBRepSolidCopy(), true); }
    }

    /// <summary>
    /// Write-only; reads go through BaseAsFace or BaseAsFaceCopy.
    /// </summary>
    public IFMEOFace Base
    {
      set
      {
        if (value == null)
          throw new FMEOException(0, "Base");
        // The value must be this library's FMEOFace; any other IFMEOFace implementation fails the
        // cast with InvalidCastException before the native call.
        fmeExtrusion_->setBase(((FMEOFace)value).NativeFMEFace);
        // Runs only after setBase, so the face's wrapper gives up ownership once the extrusion has
        // it.
        FMEOGeometryTools.ChangeGeometryOwnership(value, false);
      }
    }

    public IFMEOFace BaseAsFace
    {
      // Created with ownsNative false because the base stays part of the extrusion.
      get { return new FMEOFace(dotNetSession_, fmeExtrusion_->getBase(), false); }
    }

    public IFMEOFace BaseAsFaceCopy
    {
      // A copy, so the returned face owns its native object; changes to it do not reach the
      // extrusion.
      get { return new FMEOFace(dotNetSession_, fmeExtrusion_->getBaseCopy(), true); }
    }

    public IFMEOFace EndCapAsFaceCopy
    {
      // The end cap is only available as an owned copy.
      get { return new FMEOFace(dotNetSession_, fmeExtrusion_->getEndCapCopy(), true); }
    }

    public FMEOCoord3D ExtrusionVectorXYZ
    {
      get
      {
        // The native vector holds X, Y and Z at indices 0 to 2.
        double[] vector = fmeExtrusion_->getVector();
        return new FMEOCoord3D(vector[0], vector[1], vector[2]);
      }
      set
      {
        // A null vector throws FMEOException naming this property instead of reaching the native
        // call.
        if (value == null)
          throw new FMEOException(0, "ExtrusionVectorXYZ");
        fmeExtrusion_->setVector(value.X, value.Y, value.Z);
      }
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native extrusion; every wrapper unregisters and clears
      // its pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeExtrusion_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveExtrusionReference(this);
      fmeExtrusion_ = null;
    }
  }
}
