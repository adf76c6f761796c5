/*
 * Wraps a native composite solid, an ordered list of simple solids, for the .NET geometry API. A
 * part appended is handed to the native composite and its wrapper's ownership is cleared. Parts
 * read by index or through an iterator come back as borrowed wrappers, while the removed end part
 * comes back owned by the caller. Iterators are kept in a table on the composite. The constructor
 * registers with the session's geometry tools and DisposeImpl reverses that, destroying the native
 * composite only when owned.
 */
using System;
using System.Collections;
using fme;
using fme.v1_1;

namespace Safe.FMEObjects
{
  internal sealed partial class FMEOCompositeSolid : IFMEOCompositeSolid
  {
    #region Members

    private FMEOSession dotNetSession_;
    private unsafe fme.v1_1.ICompositeSolid *fmeCompositeSolid_;

    /// <summary>
    /// Every iterator from GetIterator, keyed by itself, so each stays reachable while this
    /// composite is.
    /// </summary>
    private Hashtable iterators_;

    /// <summary>
    /// True when disposing this wrapper must also destroy the native composite.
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
      // Geometry visitors must be version 1; a mismatch throws with both version numbers.
      if(visitor.Version != (int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
        sb.Append((int) FMEOGeometryVisitorVersion.FME_GEOMETRY_VISITOR_VERSION_1);
        sb.Append(" expected. Version ");
        sb.Append(visitor.Version);
        sb.Append(" received");
        throw new FMEOException(sb.ToString());
      }
      
      visitor.VisitCompositeSolid(this);
    }

    #region Internal methods

    /// <summary>
    /// Registers with the session's geometry tools; DisposeImpl removes the reference.
    /// </summary>
    internal unsafe FMEOCompositeSolid(FMEOSession session,
                                       fme.v1_1.ICompositeSolid *fmeCompositeSolid,
                                       bool ownsNative)
    {
      dotNetSession_ = session;
      
      fmeCompositeSolid_ = fmeCompositeSolid;
      
      iterators_ = new Hashtable(5, 1.0f);
      
      ownsNative_ = ownsNative;

      ((FMEOGeometryTools)session.GeometryTools()).AddCompositeSolidReference(this);
    }

    internal unsafe fme.v1_1.ICompositeSolid *NativeFMECompositeSolid
    {
      get { return fmeCompositeSolid_; }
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
        // Only explicit disposal (true) releases the native composite.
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

  internal sealed unsafe partial class FMEOCompositeSolid : FMEOSolidBase
  {
    internal override fme.v1_1.IGeometry* NativeFMEGeometry
    {
      get
      {
        return (fme.v1_1.IGeometry*)fmeCompositeSolid_;
      }
    }

    internal override FMEOSession DotNetSession
    {
      get
      {
        return dotNetSession_;
      }
    }

    public void AppendPart(IFMEOSimpleSolid solid)
    {
      // The native append result goes through Check before ownership moves; if Check throws, the
      // supplied solid's wrapper keeps its ownership.
      Check(fmeCompositeSolid_->appendPart((fme.v1_1.ISimpleSolid*)NativeGeometry(solid, "AppendPart")));
      FMEOGeometryTools.ChangeGeometryOwnership(solid, false);
    }

    public IFMEOSimpleSolid RemoveEndPart()
    {
      // The end part leaves the composite, so its wrapper is created owning it.
      return Part(fmeCompositeSolid_->removeEndPart(), true);
    }

    public void ResolvePartDefaults()
    {
      fmeCompositeSolid_->resolvePartDefaults();
    }

    public IFMEOSimpleSolid GetPartAt(uint index)
    {
      // Borrowed: the part stays in the composite and its wrapper does not own it.
      return Part(fmeCompositeSolid_->getPartAt(index), false);
    }

    public uint NumParts()
    {
      return fmeCompositeSolid_->numParts();
    }

    public IFMEOSimpleSolidIterator GetIterator()
    {
      FMEOSimpleSolidIterator iterator = new FMEOSimpleSolidIterator(dotNetSession_, this,
                                                                     fmeCompositeSolid_->getIterator());
      // Hashtable.Add throws on a repeated key; each call makes a new iterator, so keys never
      // repeat.
      iterators_.Add(iterator, iterator);
      return iterator;
    }

    /// <summary>
    /// Wraps through FMEOGeometryTools.Wrap and casts to IFMEOSimpleSolid; ownsNative is handed on
    /// unchanged.
    /// </summary>
    private IFMEOSimpleSolid Part(fme.v1_1.ISimpleSolid* part, bool ownsNative)
    {
      return (IFMEOSimpleSolid)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)part, ownsNative);
    }

    private void DisposeImpl()
    {
      // Only an owning wrapper destroys the native composite; every wrapper unregisters and clears
      // its pointer.
      if (ownsNative_)
      {
        Native.Destroy(fmeCompositeSolid_);
      }
      ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCompositeSolidReference(this);
      fmeCompositeSolid_ = null;
    }
  }
}
