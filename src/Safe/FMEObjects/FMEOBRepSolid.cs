/*
 * Wraps a native boundary-representation solid for the .NET geometry API: one outer surface plus a
 * list of inner surfaces, each read, set or removed through the native pointer. The constructor
 * registers the wrapper with the session's geometry tools, and DisposeImpl unregisters it, first
 * destroying the native solid when this wrapper owns it. A surface handed in goes to the native
 * solid and its wrapper's ownership is cleared. Surfaces read back are wrapped as borrowed, while
 * a removed inner surface comes back owned by the caller. Iterators from GetIterator are kept in a
 * table on the solid.
 */
using System;
using System.Collections;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOBRepSolid : IFMEOBRepSolid
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.IBRepSolid *fmeBRepSolid_;

    /// <summary>
    /// Holds every iterator created by GetIterator, keyed by itself, so each stays reachable for as
    /// long as this solid is; initial capacity 5, load factor 1.0.
    /// </summary>
    private Hashtable iterators_;

    /// <summary>
    /// True when disposing this wrapper must also destroy the native solid; the internal setter
    /// lets ownership change after construction.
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
      // Only version 1 geometry visitors are accepted; any other version throws, with both numbers
      // in the message, e.g. "Version 1 expected. Version 2 received".
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitBRepSolid(this);
    }

    /// <summary>
    /// Accept visitor, as part of the visitor pattern for simple solids
    /// </summary>
    /// <param name="visitor">the visitor</param>
    public void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor visitor)
    {
      if(visitor == null)
      {
        throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied IFMEOSimpleSolidVisitor was NULL.");
      }
      // Simple-solid visitors must report version 3 exactly; the same solid can thus be visited
      // through either visitor family.
      if(visitor.Version != (int) FMEOSimpleSolidVisitorVersion.FME_SIMPLESOLID_VISITOR_VERSION_3)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOSimpleSolidVisitor. Version ");
        sb.Append((int) FMEOSimpleSolidVisitorVersion.FME_SIMPLESOLID_VISITOR_VERSION_3);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitBRepSolid(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers the new wrapper with the session's geometry tools; DisposeImpl removes the same
    /// reference.
    /// </summary>
    internal unsafe FMEOBRepSolid(FMEOSession session,
                                  fme.v1_1.IBRepSolid *fmeBRepSolid,
                                  bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeBRepSolid_ = fmeBRepSolid;
      
      iterators_ = new Hashtable(5, 1.0f);
      
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddBRepSolidReference(this);
    }

    internal unsafe fme.v1_1.IBRepSolid *NativeFMEBRepSolid
    {
      get { return fmeBRepSolid_; }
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
      // Only a call with true releases anything; a call with false does nothing.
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

  internal sealed unsafe partial class FMEOBRepSolid : FMEOSolidBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeBRepSolid_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public IFMEOSurface OuterSurface
    {
      get
      {
        // The outer surface stays inside the native solid, so its wrapper is created with
        // ownsNative false.
        return Part(fmeBRepSolid_->getOuterSurface(), false);
      }
      set
      {
        if (value == null)
          throw new FMEOException(0, "OuterSurface");
        // The native solid takes the surface first; then the supplied wrapper's ownership flag is
        // cleared so that the wrapper no longer counts as owner.
        fmeBRepSolid_->setOuterSurface(FMEOGeometryTools.ExtractNativeSurface(value));
        FMEOGeometryTools.ChangeGeometryOwnership(value, false);
      }
    }

    public IFMEOSurfaceIterator GetIterator()
    {
      FMEOSurfaceIterator iterator = new FMEOSurfaceIterator(dotNetSession_, this, fmeBRepSolid_->getIterator());
      // Hashtable.Add throws on a repeated key; each call creates a new iterator, so keys never
      // repeat.
      iterators_.Add(iterator, iterator);
      return iterator;
    }

    public int NumInnerSurfaces()
    {
      return fmeBRepSolid_->numInnerSurfaces();
    }

    public void AddInnerSurface(IFMEOSurface innerSurface)
    {
      fmeBRepSolid_->addInnerSurface((fme.v1_1.ISurface*)NativeGeometry(innerSurface, "AddInnerSurface"));
      FMEOGeometryTools.ChangeGeometryOwnership(innerSurface, false);
    }

    public IFMEOSurface GetInnerSurfaceAt(uint index)
    {
      // Borrowed: the returned wrapper does not own the surface, which stays part of the solid.
      return Part(fmeBRepSolid_->getInnerSurfaceAt(index), false);
    }

    public IFMEOSurface RemoveLastInnerSurface()
    {
      // The surface leaves the solid, so the returned wrapper is created owning it.
      return Part(fmeBRepSolid_->removeLastInnerSurface(), true);
    }

    public void ResolvePartDefaults()
    {
      fmeBRepSolid_->resolvePartDefaults();
    }

    /// <summary>
    /// Wraps through FMEOGeometryTools.Wrap and casts; ownsNative decides whether the new wrapper
    /// owns the native surface.
    /// </summary>
    private IFMEOSurface Part(fme.v1_1.ISurface* part, bool ownsNative)
    {
      return (IFMEOSurface)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native solid; a borrowed one just unregisters and
      // drops its pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeBRepSolid_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveBRepSolidReference(this);
      // Cleared after unregistering so the wrapper keeps no pointer to a native solid it may have
      // destroyed.
      fmeBRepSolid_ = null;
    }
  }
}
