using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    /// <summary>
    /// This class represents a COMPOSITESURFACE surface. The use for this class is documented in detail
    /// in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOCompositeSurface : IFMEOCompositeSurface
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME COMPOSITESURFACE object.
        /// </summary>
        // The native FME composite surface that we represent.
        private unsafe fme.v1_1.ICompositeSurface* fmeCompositeSurface_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API faceIterator_ instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOFaceIterator Objects.
        private Hashtable faceIterators_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API simpleSurfaceIterator_ instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOSimpleSurfaceIterator Objects.
        private Hashtable simpleSurfaceIterators_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API surfaceIterator_ instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOSurfaceIterator Objects.
        private Hashtable surfaceIterators_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.ICompositeSurface* must be deleted by the darned FMEO API as the user
        /// called NewCompositeSurface()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                // A null visitor is reported as an FMEOException rather than a
                // NullReferenceException from the dispatch call below.
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                // The version must match exactly; both higher and lower versions throw. A version
                // 2 visitor yields "Incorrect visitor version for IFMEOGeometryVisitor. Version 1
                // expected. Version 2 received".
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            // Dispatch happens only after both checks pass, so the visitor is never called when it
            // is null or has the wrong version.
            visitor.VisitCompositeSurface(this);
        }

        /// <summary>
        /// Accepts a surface visitor.
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOSurfaceVisitor object
        /// </param> 
        public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor)
        {
            // check that the client is passing us an actually visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version
            if (visitor.Version != IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSurfaceVisitor. Version ");
                matchError.Append(IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            // The surface visitor lands on the same composite surface callback as the geometry
            // visitor, but through the surface visitor's interface.
            visitor.VisitCompositeSurface(this);
        }

        #region IFMEOCompositeSurfaceSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeCompositeSurface">
        /// Pointer to fme.v1_1.ICompositeSurface
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeCompositeSurface; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEOCompositeSurface(FMEOSession session,
                                      fme.v1_1.ICompositeSurface* fmeCompositeSurface,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeCompositeSurface_ = fmeCompositeSurface;
            // When true, this wrapper is responsible for the native composite surface; when false,
            // native code keeps it. The OwnsNative setter can move that responsibility after
            // construction.
            ownsNative_ = ownsNative;
            // Initial capacity 5 with load factor 1.0 keeps the tables small: a composite surface
            // usually has few live child iterators, and the tables grow only once full.
            faceIterators_ = new Hashtable(5, 1.0f);
            simpleSurfaceIterators_ = new Hashtable(5, 1.0f);
            surfaceIterators_ = new Hashtable(5, 1.0f);
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast throws InvalidCastException if the session hands back any other
            // IFMEOGeometryTools implementation, and a null session fails here after the fields
            // are already set.
            ((FMEOGeometryTools)session.GeometryTools()).AddCompositeSurfaceReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.ICompositeSurface
        /// </summary>
        internal unsafe fme.v1_1.ICompositeSurface* NativeFMECompositeSurface
        {
            get { return fmeCompositeSurface_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must be flipped
            // exactly when ownership really moves, or the object is released twice or never.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here, so nothing is released from the finalizer path.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents an iterator for a FACEITERATOR associated with a COMPOSITESURFACE surface. The use for
    /// this class is documented in detail in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOFaceIterator : IFMEOFaceIterator
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the parent surface.
        /// </summary>
        // The parent surface that this face iterator belongs to. Must not be null.
        private IFMEOSurface parentSurface_;

        /// <summary>
        /// Member variable to store the interface to the native FME FACEITERATOR object.
        /// </summary>
        // The native FME face iterator that we represent.
        private unsafe fme.v1_1.IFaceIterator* fmeFaceIterator_;

        #region IFMEOFaceIteratorSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentSurface">
        /// Pointer to FMEOSurface
        /// </param>
        /// <param name="fmeFaceIterator">
        /// Pointer to fme.v1_1.IFaceIterator
        /// </param>
        internal unsafe FMEOFaceIterator(
                                FMEOSession session,
                                IFMEOSurface parentSurface,
                                fme.v1_1.IFaceIterator* fmeFaceIterator)
        {
            // Iterators do not register with the geometry tools and carry no ownership flag,
            // unlike the geometry wrappers.
            dotNetSession_ = session;
            // The parent is stored as given; the iterator relies on it being non-null and is not
            // checked here.
            parentSurface_ = parentSurface;
            fmeFaceIterator_ = fmeFaceIterator;
        }

        /// <summary>
        /// Returns the pointer to the parent surface.
        /// </summary>
        internal IFMEOSurface ParentSurface
        {
            get { return parentSurface_; }
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.IFaceIterator.
        /// </summary>
        internal unsafe fme.v1_1.IFaceIterator* NativeFMEFaceIterator
        {
            get { return fmeFaceIterator_; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents an iterator for a SIMPLESURFACEITERATOR associated with a COMPOSITESURFACE surface.
    /// The use for this class is documented in detail in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOSimpleSurfaceIterator : IFMEOSimpleSurfaceIterator
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the parent composite surface.
        /// </summary>
        // The parent composite surface that this simple surface iterator belongs to. Must not be null.
        private FMEOCompositeSurface parentCompositeSurface_;

        /// <summary>
        /// Member variable to store the interface to the native FME SIMPLESURFACEITERATOR object.
        /// </summary>
        // The native FME simple surface iterator that we represent.
        private unsafe fme.v1_1.ISimpleSurfaceIterator* fmeSimpleSurfaceIterator_;

        #region IFMEOSimpleSurfaceIteratorSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentCompositeSurface">
        /// Pointer to FMEOCompositeSurface
        /// </param>
        /// <param name="fmeSimpleSurfaceIterator">
        /// Pointer to fme.v1_1.ISimpleSurfaceIterator
        /// </param>
        internal unsafe FMEOSimpleSurfaceIterator(
                                FMEOSession session,
                                FMEOCompositeSurface parentCompositeSurface,
                                fme.v1_1.ISimpleSurfaceIterator* fmeSimpleSurfaceIterator)
        {
            dotNetSession_ = session;
            // The parent is stored as given; the iterator relies on it being non-null and is not
            // checked here.
            parentCompositeSurface_ = parentCompositeSurface;
            fmeSimpleSurfaceIterator_ = fmeSimpleSurfaceIterator;
        }

        /// <summary>
        /// Returns the pointer to the parent composite surface.
        /// </summary>
        internal FMEOCompositeSurface ParentCompositeSurface
        {
            get { return parentCompositeSurface_; }
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.ISimpleSurfaceIterator.
        /// </summary>
        internal unsafe fme.v1_1.ISimpleSurfaceIterator* NativeFMESimpleSurfaceIterator
        {
            get { return fmeSimpleSurfaceIterator_; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents a CSGSOLID geometry. The use for this class is documented in detail
    /// in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOCSGSolid : IFMEOCSGSolid
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME CSGSOLID object.
        /// </summary>
        // The native FME csg solid that we represent.
        private unsafe fme.v1_1.ICSGSolid* fmeCSGSolid_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API csgSolidIterator_ instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOCSGSolidIterator Objects.
        private Hashtable csgSolidIterators_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.ICSGSolid* must be deleted by the darned FMEO API as the user
        /// called NewCSGSolid()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitCSGSolid(this);
        }

        /// <summary>
        /// This method accepts a simple solid visitor.
        /// </summary>
        /// <param name="simpleSolidVisitor"> A concrete simple solid visitor.</param>
        public void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor simpleSolidVisitor)
        {
            // Check that the client is passing us an actually visitor
            if (simpleSolidVisitor == null)
            {
                throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied IFMEOSimpleSolidVisitor was NULL.");
            }

            // Check that the supplied visitor is the correct version
            if (simpleSolidVisitor.Version != IFMEOSimpleSolidVisitor.IFMEOSIMPLESOLIDVISITOR_VERSION_3)
            {
                // A version 1 visitor yields "Incorrect visitor version for
                // IFMEOSimpleSolidVisitor. Version 3 expected. Version 1 received".
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSimpleSolidVisitor. Version ");
                matchError.Append(IFMEOSimpleSolidVisitor.IFMEOSIMPLESOLIDVISITOR_VERSION_3);
                matchError.Append(" expected. Version ");
                matchError.Append(simpleSolidVisitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            simpleSolidVisitor.VisitCSGSolid(this);
        }

        #region IFMEOCSGSolidSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeCSGSolid">
        /// Pointer to fme.v1_1.ICSGSolid
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeCSGSolid; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEOCSGSolid(FMEOSession session,
                                      fme.v1_1.ICSGSolid* fmeCSGSolid,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeCSGSolid_ = fmeCSGSolid;
            // When true, this wrapper is responsible for the native CSG solid; the OwnsNative
            // setter can hand that responsibility over later.
            ownsNative_ = ownsNative;
            // Capacity 5 with load factor 1.0 keeps the table compact for the few child iterators
            // a solid usually has.
            csgSolidIterators_ = new Hashtable(5, 1.0f);
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast requires the session's tools to be an FMEOGeometryTools.
            ((FMEOGeometryTools)session.GeometryTools()).AddCSGSolidReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.ICSGSolid
        /// </summary>
        internal unsafe fme.v1_1.ICSGSolid* NativeFMECSGSolid
        {
            get { return fmeCSGSolid_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must match where
            // ownership really is.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents an iterator for a CSGSOLIDITERATOR associated with a CSGSOLID geometry. The use for
    /// this class is documented in detail in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOCSGSolidIterator : IFMEOCSGSolidIterator
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the parent CSG solid.
        /// </summary>
        // The parent CSG solid that this CSG solid iterator belongs to. Must not be null.
        private FMEOCSGSolid parentCSGSolid_;

        /// <summary>
        /// Member variable to store the interface to the native FME CSGSOLIDITERATOR object.
        /// </summary>
        // The native FME csg solid iterator that we represent.
        private unsafe fme.v1_1.ICSGSolidIterator* fmeCSGSolidIterator_;

        #region IFMEOCSGSolidIteratorSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentCSGSolid">
        /// Pointer to FMEOCSGSolid
        /// </param>
        /// <param name="fmeCSGSolidIterator">
        /// Pointer to fme.v1_1.ICSGSolidIterator
        /// </param>
        internal unsafe FMEOCSGSolidIterator(
                                FMEOSession session,
                                FMEOCSGSolid parentCSGSolid,
                                fme.v1_1.ICSGSolidIterator* fmeCSGSolidIterator)
        {
            dotNetSession_ = session;
            // The parent is stored as given; the iterator relies on it being non-null and is not
            // checked here.
            parentCSGSolid_ = parentCSGSolid;
            fmeCSGSolidIterator_ = fmeCSGSolidIterator;
        }

        /// <summary>
        /// Returns the pointer to the parent CSG solid.
        /// </summary>
        internal FMEOCSGSolid ParentCSGSolid
        {
            get { return parentCSGSolid_; }
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.ICSGSolidIterator.
        /// </summary>
        internal unsafe fme.v1_1.ICSGSolidIterator* NativeFMECSGSolidIterator
        {
            get { return fmeCSGSolidIterator_; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents a MULTISOLID geometry. The use for this class is documented in detail
    /// in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOMultiSolid : IFMEOMultiSolid
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME MULTISOLID object.
        /// </summary>
        // The native FME multisolid that we represent.
        private unsafe fme.v1_1.IMultiSolid* fmeMultiSolid_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API Iterator instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOIterator Objects.
        private Hashtable iterators_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.IMultiSolid* must be deleted by the darned FMEO API as the user
        /// called NewMultiSolid()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitMultiSolid(this);
        }

        #region IFMEOMultiSolidSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeMultiSolid">
        /// Pointer to fme.v1_1.IMultiSolid
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeMultiSolid; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEOMultiSolid(FMEOSession session,
                                      fme.v1_1.IMultiSolid* fmeMultiSolid,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiSolid_ = fmeMultiSolid;
            // When true, this wrapper is responsible for the native multisolid; the OwnsNative
            // setter can hand that responsibility over later.
            ownsNative_ = ownsNative;
            // Capacity 5 with load factor 1.0 keeps the table compact for the few child iterators
            // usually alive at once.
            iterators_ = new Hashtable(5, 1.0f);
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast requires the session's tools to be an FMEOGeometryTools.
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiSolidReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.IMultiSolid
        /// </summary>
        internal unsafe fme.v1_1.IMultiSolid* NativeFMEMultiSolid
        {
            get { return fmeMultiSolid_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must match where
            // ownership really is.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents an iterator for a CURVEITERATOR associated with a MULTICURVE. The use for
    /// this class is documented in detail in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOCurveIterator : IFMEOCurveIterator
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the parent multiply geometry.
        /// </summary>
        // The parent MULTICURVE that this curve iterator belongs to. Must not be null.
        private FMEOMultiCurve parentMultiCurve_;

        /// <summary>
        /// Member variable to store the interface to the native FME CURVEITERATOR object.
        /// </summary>
        // The native FME curve iterator that we represent.
        private unsafe fme.v1_1.ICurveIterator* fmeCurveIterator_;

        #region IFMEOCurveIteratorSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentMultiCurve">
        /// Pointer to FMEOMultiCurve
        /// </param>
        /// <param name="fmeCurveIterator">
        /// Pointer to fme.v1_1.ICurveIterator
        /// </param>
        internal unsafe FMEOCurveIterator(
                                FMEOSession session,
                                FMEOMultiCurve parentMultiCurve,
                                fme.v1_1.ICurveIterator* fmeCurveIterator)
        {
            dotNetSession_ = session;
            // The parent is stored as given; the iterator relies on it being non-null and is not
            // checked here.
            parentMultiCurve_ = parentMultiCurve;
            fmeCurveIterator_ = fmeCurveIterator;
        }

        /// <summary>
        /// Returns the pointer to the parent multiply geometry.
        /// </summary>
        internal FMEOMultiCurve ParentMultiCurve
        {
            get { return parentMultiCurve_; }
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.ICurveIterator.
        /// </summary>
        internal unsafe fme.v1_1.ICurveIterator* NativeFMECurveIterator
        {
            get { return fmeCurveIterator_; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents a DONUT geometry. The use for this class is documented in detail
    /// in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEODonut : IFMEODonut
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME DONUT object.
        /// </summary>
        // The native FME donut that we represent.
        private unsafe fme.v1_1.IDonut* fmeDonut_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API iterator_ instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOSimpleAreaIterator Objects.
        private Hashtable iterators_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.IDonut* must be deleted by the darned FMEO API as the user
        /// called NewDonut()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitDonut(this);
        }

        /// <summary>
        /// Accepts an area visitor (which implements IFMEOAreaVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOAreaVisitor object
        /// </param> 
        public void AcceptAreaVisitor(IFMEOAreaVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptAreaVisitor(): The supplied IFMEOAreaVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version
            if (visitor.Version != IFMEOAreaVisitor.IFMEOAREAVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOAreaVisitor. Version ");
                matchError.Append(IFMEOAreaVisitor.IFMEOAREAVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            // The area visitor and the geometry visitor both end in a VisitDonut callback, each on
            // its own interface.
            visitor.VisitDonut(this);
        }

        #region IFMEODonutSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeDonut">
        /// Pointer to fme.v1_1.IDonut
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeDonut; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEODonut(FMEOSession session,
                                      fme.v1_1.IDonut* fmeDonut,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeDonut_ = fmeDonut;
            // When true, this wrapper is responsible for the native donut; the OwnsNative setter
            // can hand that responsibility over later.
            ownsNative_ = ownsNative;
            // Capacity 5 with load factor 1.0 keeps the table compact for the few child iterators
            // usually alive at once.
            iterators_ = new Hashtable(5, 1.0f);
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast requires the session's tools to be an FMEOGeometryTools.
            ((FMEOGeometryTools)session.GeometryTools()).AddDonutReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.IDonut
        /// </summary>
        internal unsafe fme.v1_1.IDonut* NativeFMEDonut
        {
            get { return fmeDonut_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must match where
            // ownership really is.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents an iterator for a SIMPLEAREAITERATOR associated with a DONUT
    /// The use for this class is documented in detail in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOSimpleAreaIterator : IFMEOSimpleAreaIterator
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the parent donut.
        /// </summary>
        // The parent DONUT that this donut iterator belongs to. Must not be null.
        private FMEODonut parentDonut_;

        /// <summary>
        /// Member variable to store the interface to the native FME SIMPLEAREAITERATOR object.
        /// </summary>
        // The native FME simple area iterator that we represent.
        private unsafe fme.v1_1.ISimpleAreaIterator* fmeSimpleAreaIterator_;

        #region IFMEOSimpleAreaIteratorSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentDonut">
        /// Pointer to FMEODonut
        /// </param>
        /// <param name="fmeSimpleAreaIterator">
        /// Pointer to fme.v1_1.ISimpleAreaIterator
        /// </param>
        internal unsafe FMEOSimpleAreaIterator(
                                FMEOSession session,
                                FMEODonut parentDonut,
                                fme.v1_1.ISimpleAreaIterator* fmeSimpleAreaIterator)
        {
            dotNetSession_ = session;
            // The parent is stored as given; the iterator relies on it being non-null and is not
            // checked here.
            parentDonut_ = parentDonut;
            fmeSimpleAreaIterator_ = fmeSimpleAreaIterator;
        }

        /// <summary>
        /// Returns the pointer to the parent donut.
        /// </summary>
        internal FMEODonut ParentDonut
        {
            get { return parentDonut_; }
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.ISimpleAreaIterator.
        /// </summary>
        internal unsafe fme.v1_1.ISimpleAreaIterator* NativeFMESimpleAreaIterator
        {
            get { return fmeSimpleAreaIterator_; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents a ELLIPSE geometry. The use for this class is documented in detail
    /// in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOEllipse : IFMEOEllipse
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME ELLIPSE object.
        /// </summary>
        // The native FME ellipse that we represent.
        private unsafe fme.v1_1.IEllipse* fmeEllipse_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.IEllipse* must be deleted by the darned FMEO API as the user
        /// called NewEllipse()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitEllipse(this);
        }

        /// <summary>
        /// Accepts an area visitor (which implements IFMEOAreaVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOAreaVisitor object
        /// </param> 
        public void AcceptAreaVisitor(IFMEOAreaVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptAreaVisitor(): The supplied IFMEOAreaVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version
            if (visitor.Version != IFMEOAreaVisitor.IFMEOAREAVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOAreaVisitor. Version ");
                matchError.Append(IFMEOAreaVisitor.IFMEOAREAVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitEllipse(this);
        }

        /// <summary>
        /// Accepts a simple area visitor
        /// </summary>
        /// <param name="visitor">
        /// A concrete simple area visitor object
        /// </param>
        public void AcceptSimpleAreaVisitor(IFMEOSimpleAreaVisitor visitor)
        {
            // Check that the client is passing an actual visitor
            if (visitor == null)
            {
                throw new FMEOException(
                  "AcceptSimpleAreaVisitor(): The supplied IFMEOSimpleAreaVisitor was NULL.");
            }

            // Check that the supplied visitor is the correct version
            if (visitor.Version != IFMEOSimpleAreaVisitor.IFMEOSIMPLEAREAVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSimpleAreaVisitor. Version ");
                matchError.Append(IFMEOSimpleAreaVisitor.IFMEOSIMPLEAREAVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            // All three visitor kinds end in a VisitEllipse callback, each on its own interface
            // and with its own version check.
            visitor.VisitEllipse(this);
        }

        #region IFMEOEllipseSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeEllipse">
        /// Pointer to fme.v1_1.IEllipse
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeEllipse; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEOEllipse(FMEOSession session,
                                      fme.v1_1.IEllipse* fmeEllipse,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeEllipse_ = fmeEllipse;
            // When true, this wrapper is responsible for the native ellipse; the OwnsNative setter
            // can hand that responsibility over later.
            ownsNative_ = ownsNative;
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast requires the session's tools to be an FMEOGeometryTools.
            ((FMEOGeometryTools)session.GeometryTools()).AddEllipseReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.IEllipse
        /// </summary>
        internal unsafe fme.v1_1.IEllipse* NativeFMEEllipse
        {
            get { return fmeEllipse_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must match where
            // ownership really is.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents a FACE geometry. The use for this class is documented in detail
    /// in the FME Objects Reference Manual
    /// </summary>
    internal sealed partial class FMEOFace : IFMEOFace
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME FACE object.
        /// </summary>
        // The native FME face that we represent.
        private unsafe fme.v1_1.IFace* fmeFace_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API Iterator instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOIterator Objects.
        private Hashtable iterators_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.IFace* must be deleted by the darned FMEO API as the user
        /// called NewFace()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitFace(this);
        }

        /// <summary>
        /// Accepts a simple surface visitor (which implements IFMEOSimpleSurfaceVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOSimpleSurfaceVisitor object
        /// </param>
        public void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor visitor)
        {
            // check that the client is passing us an actually visitor.
            if (visitor == null)
            {
                throw new FMEOException("AcceptSimpleSurfaceVisitor(): The supplied IFMEOSimpleSurfaceVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version.
            if (visitor.Version != IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2)
            {
                // A version 1 visitor yields "... Version 2 expected. Version 1 received".
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSimpleSurfaceVisitor. Version ");
                matchError.Append(IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }
            visitor.VisitFace(this);
        }

        /// <summary>
        /// This method accepts a surface visitor.
        /// </summary>
        /// <param name="visitor"> A concrete surface visitor.</param>
        public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor)
        {
            // Check that the client is passing us an actual visitor.
            if (visitor == null)
            {
                throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
            }

            // Check that the supplied visitor is the correct version.
            if (visitor.Version != IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSurfaceVisitor. Version ");
                matchError.Append(IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }
            visitor.VisitFace(this);
        }

        #region IFMEOFaceSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeFace">
        /// Pointer to fme.v1_1.IFace
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeFace; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEOFace(FMEOSession session,
                                      fme.v1_1.IFace* fmeFace,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeFace_ = fmeFace;
            // When true, this wrapper is responsible for the native face; the OwnsNative setter
            // can hand that responsibility over later.
            ownsNative_ = ownsNative;
            // Capacity 5 with load factor 1.0 keeps the table compact for the few child iterators
            // usually alive at once.
            iterators_ = new Hashtable(5, 1.0f);
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast requires the session's tools to be an FMEOGeometryTools.
            ((FMEOGeometryTools)session.GeometryTools()).AddFaceReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.IFace
        /// </summary>
        internal unsafe fme.v1_1.IFace* NativeFMEFace
        {
            get { return fmeFace_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must match where
            // ownership really is.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }

    /// <summary>
    /// This class represents a RECTANGLEFACE geometry.
    /// The use for this class is documented in detail in the FME Objects Reference Manual.
    /// </summary>
    internal sealed partial class FMEORectangleFace : IFMEORectangleFace
    {
        /// <summary>
        /// Member variable to store the interface to the session object.
        /// </summary>
        // The session.
        private FMEOSession dotNetSession_;

        /// <summary>
        /// Member variable to store the interface to the native FME RECTANGLEFACE object.
        /// </summary>
        // The native FME rectangle face that we represent.
        private unsafe fme.v1_1.IRectangleFace* fmeRectangleFace_;

        /// <summary>
        /// Member variable to keep track of the FME Objects API Iterator instances.
        /// </summary>
        // A collection to store a reference to all the child IFMEOIterator Objects.
        private Hashtable iterators_;

        /// <summary>
        /// Member variable to indicate who owns the memory. TRUE indicates that the
        /// underlying fme.v1_1.IRectangleFace* must be deleted by the darned FMEO API as the user
        /// called NewRectangleFace()
        /// </summary>
        // Indicates who owns the memory. C++ or .NET land
        private bool ownsNative_;

        /// <summary>
        /// Accepts a geometry visitor (which implements IFMEOGeometryVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOGeometryVisitor object
        /// </param> 
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
        {
            // check that the client is passing us an actual visitor
            if (visitor == null)
            {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version

            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                matchError.Append(IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }

            visitor.VisitRectangleFace(this);
        }

        /// <summary>
        /// Accepts a simple surface visitor (which implements IFMEOSimpleSurfaceVisitor)
        /// </summary>
        /// <param name="visitor">
        /// A concrete IFMEOSimpleSurfaceVisitor object
        /// </param>
        public void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor visitor)
        {
            // check that the client is passing us an actually visitor.
            if (visitor == null)
            {
                throw new FMEOException("AcceptSimpleSurfaceVisitor(): The supplied IFMEOSimpleSurfaceVisitor was NULL.");
            }

            // check that the supplied visitor is the correct version.
            if (visitor.Version != IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSimpleSurfaceVisitor. Version ");
                matchError.Append(IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }
            visitor.VisitRectangleFace(this);
        }

        /// <summary>
        /// This method accepts a surface visitor.
        /// </summary>
        /// <param name="visitor"> A concrete surface visitor.</param>
        public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor)
        {
            // Check that the client is passing us an actual visitor.
            if (visitor == null)
            {
                throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
            }

            // Check that the supplied visitor is the correct version.
            if (visitor.Version != IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1)
            {
                StringBuilder matchError = new StringBuilder("Incorrect visitor version for IFMEOSurfaceVisitor. Version ");
                matchError.Append(IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1);
                matchError.Append(" expected. Version ");
                matchError.Append(visitor.Version);
                matchError.Append(" received");
                throw new FMEOException(matchError.ToString());
            }
            visitor.VisitRectangleFace(this);
        }

        #region IFMERectangleFaceSpecific

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fmeRectangleFace">
        /// Pointer to fme.v1_1.IRectangleFace
        /// </param>
        /// <param name="ownsNative">
        /// Indicates who owns fmeRectangleFace; either C++ (shared libs) or .NET
        /// </param>
        internal unsafe FMEORectangleFace(FMEOSession session,
                                      fme.v1_1.IRectangleFace* fmeRectangleFace,
                                      bool ownsNative)
        {
            dotNetSession_ = session;
            fmeRectangleFace_ = fmeRectangleFace;
            // When true, this wrapper is responsible for the native rectangle face; the OwnsNative
            // setter can hand that responsibility over later.
            ownsNative_ = ownsNative;
            // Capacity 5 with load factor 1.0 keeps the table compact for the few child iterators
            // usually alive at once.
            iterators_ = new Hashtable(5, 1.0f);
            // Registration comes last so the geometry tools only ever see a fully initialised
            // wrapper. The cast requires the session's tools to be an FMEOGeometryTools.
            ((FMEOGeometryTools)session.GeometryTools()).AddRectangleFaceReference(this);
        }

        /// <summary>
        /// Returns the pointer to the native fme.v1_1.IRectangleFace
        /// </summary>
        internal unsafe fme.v1_1.IRectangleFace* NativeFMERectangleFace
        {
            get { return fmeRectangleFace_; }
        }

        /// <summary>
        /// Property to represent the current value of OwnsNative_. This variable
        /// is for internal use.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            // Changing this decides which side releases the native object, so it must match where
            // ownership really is.
            set { ownsNative_ = value; }
        }
        #endregion
        #region DisposePattern
        /// <summary>
        /// Protected Dispose. Releases the native object when disposing is true.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the native object; a call with false does nothing
            // here.
            if (disposing)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until SuppressFinalize has run, so it cannot
            // be collected partway through Dispose while the native object is still being
            // released.
            GC.KeepAlive(this);
        }
        #endregion DisposePattern
    }
}
