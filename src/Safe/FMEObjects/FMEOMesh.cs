/*
 * Wraps a native mesh. Vertex, normal and texture-coordinate pools are filled through the Append
 * methods, and parts are added with per-part index lists through AddMeshPart or
 * AddMeshPartExtended. Parts are read back through part iterators. On construction the wrapper
 * registers itself with the session's geometry tools, and dispose removes it again; dispose
 * destroys the native mesh only when ownsNative_ is set. Visitors are called back only after a
 * null check and an exact version check. Reads whose native call reports success pass that flag to
 * Check before returning.
 */
using System;
using System.Collections;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOMesh.
    /// </summary>
    internal sealed partial class FMEOMesh : IFMEOMesh {
        private FMEOSession dotNetSession_;
        private unsafe fme.v1_1.IMesh* fmeMesh_;
        /// <summary>
        /// Holds the part iterators made by GetPartIterator, each stored as both key and value, so
        /// the table keeps a reference to every iterator handed out.
        /// </summary>
        private Hashtable meshPartIterators_;
        /// <summary>
        /// Exposed to FMEOSurfaceBase through the FaceIterators override.
        /// </summary>
        private Hashtable faceIterators_;
        /// <summary>
        /// When false, dispose leaves the native mesh alone but still deregisters this wrapper.
        /// </summary>
        private bool ownsNative_;

        /// <summary>
        /// The null check and the exact version match both run before any callback. The other two
        /// Accept methods apply the same two checks.
        /// </summary>
        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor) {
            if (visitor == null) {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }
            if (visitor.Version != IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1) {
                throw new FMEOException("Incorrect visitor version for IFMEOGeometryVisitor. Version "
                    + IFMEOGeometryVisitor.IFMEOGEOMETRYVISITOR_VERSION_1
                    + " expected. Version " + visitor.Version + " received");
            }
            visitor.VisitMesh(this);
        }

        public void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor simpleSurfaceVisitor) {
            if (simpleSurfaceVisitor == null) {
                throw new FMEOException("AcceptSimpleSurfaceVisitor(): The supplied IFMEOSimpleSurfaceVisitor was NULL.");
            }
            // This visitor is checked against its version-2 constant, not a version-1 constant.
            if (simpleSurfaceVisitor.Version != IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2) {
                throw new FMEOException("Incorrect visitor version for IFMEOSimpleSurfaceVisitor. Version "
                    + IFMEOSimpleSurfaceVisitor.IFMEOSIMPLESURFACEVISITOR_VERSION_2
                    + " expected. Version " + simpleSurfaceVisitor.Version + " received");
            }
            simpleSurfaceVisitor.VisitMesh(this);
        }

        public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor) {
            if (visitor == null) {
                throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
            }
            if (visitor.Version != IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1) {
                throw new FMEOException("Incorrect visitor version for IFMEOSurfaceVisitor. Version "
                    + IFMEOSurfaceVisitor.IFMEOSURFACEVISITOR_VERSION_1
                    + " expected. Version " + visitor.Version + " received");
            }
            visitor.VisitMesh(this);
        }

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="fmeMesh">The native fme mesh.</param>
        /// <param name="ownsNative">Whether this wrapper owns the native mesh.</param>
        internal unsafe FMEOMesh(FMEOSession session, fme.v1_1.IMesh* fmeMesh, bool ownsNative) {
            dotNetSession_ = session;
            fmeMesh_ = fmeMesh;
            ownsNative_ = ownsNative;
            // Initial capacity is 5 with load factor 1.0, so the table fills completely before it
            // grows. Next, the constructor registers the mesh with the session's geometry tools,
            // and dispose undoes that registration.
            meshPartIterators_ = new Hashtable(5, 1f);
            faceIterators_ = new Hashtable(5, 1f);
            ((FMEOGeometryTools)session.GeometryTools()).AddMeshReference(this);
        }

        internal unsafe fme.v1_1.IMesh* NativeFMEMesh {
            get {
                return fmeMesh_;
            }
        }

        /// <summary>
        /// Settable after construction. The value at dispose time decides whether the native mesh
        /// is destroyed.
        /// </summary>
        internal bool OwnsNative {
            get {
                return ownsNative_;
            }
            set {
                ownsNative_ = value;
            }
        }

        protected void Dispose(bool disposing) {
            if (disposing) {
                this.dispose();
            }
        }

        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
            // KeepAlive keeps the wrapper reachable until the native mesh has been released and
            // deregistered.
            System.GC.KeepAlive(this);
        }
    }

    internal sealed unsafe partial class FMEOMesh : FMEOSurfaceBase {
        /// <summary>
        /// The same pointer as fmeMesh_, cast so that base-class code can handle the mesh as a
        /// generic geometry.
        /// </summary>
        internal override fme.v1_1.IGeometry* NativeFMEGeometry {
            get {
                return (fme.v1_1.IGeometry*)fmeMesh_;
            }
        }

        internal override FMEOSession DotNetSession {
            get {
                return dotNetSession_;
            }
        }

        internal override Hashtable FaceIterators {
            get {
                return faceIterators_;
            }
        }

        /// <summary>
        /// Adds a front-only part: no back texture coordinates, back appearance 0, hasAFront true
        /// and hasABack false.
        /// </summary>
        public void AddMeshPart(int numVertices, int[] vertexIndices, int[] vertexNormalIndices,
                                int[] textureCoordinateIndices, int appearanceReference) {
            AddMeshPartExtended(numVertices, vertexIndices, vertexNormalIndices, textureCoordinateIndices, null,
                                appearanceReference, 0, true, false);
        }

        public void AddMeshPartExtended(int numVertices, int[] vertexIndices, int[] vertexNormalIndices,
                                        int[] frontTextureCoordinateIndices, int[] backTextureCoordinateIndices,
                                        int frontAppearanceReference, int backAppearanceReference, bool hasAFront,
                                        bool hasABack) {
            // Every index list is cut to its first numVertices entries before the call, and a null
            // list stays null. Example: numVertices 3 with a four-entry vertexIndices sends only
            // entries 0 to 2.
            Check(fmeMesh_->addMeshPart(Indices(vertexIndices, numVertices), Indices(vertexNormalIndices, numVertices),
                                        Indices(frontTextureCoordinateIndices, numVertices),
                                        Indices(backTextureCoordinateIndices, numVertices), frontAppearanceReference,
                                        backAppearanceReference, hasAFront, hasABack));
        }

        // Both appends copy the other mesh's pools and parts; the other mesh stays as it was.
        public void AppendMesh(IFMEOMesh otherMesh) {
            fmeMesh_->appendMesh((fme.v1_1.IMesh*)NativeGeometry(otherMesh, "AppendMesh"));
        }

        public void AppendMeshCopy(IFMEOMesh otherMesh) {
            fmeMesh_->appendMesh((fme.v1_1.IMesh*)NativeGeometry(otherMesh, "AppendMeshCopy"));
        }

        public void AppendTextureCoordinate(double u, double v, double w, double q) {
            fmeMesh_->appendTextureCoordinate(u, v, w, q);
        }

        /// <summary>
        /// A null w sets each coordinate's w to 0 and a null q sets q to 1. u and v must be
        /// non-null and hold at least numPoints values, or indexing throws. A numPoints of 0
        /// appends nothing.
        /// </summary>
        public void AppendTextureCoordinates(int numPoints, double[] u, double[] v, double[] w, double[] q) {
            for (int i = 0; i < numPoints; i++) {
                fmeMesh_->appendTextureCoordinate(u[i], v[i], w == null ? 0 : w[i], q == null ? 1 : q[i]);
            }
        }

        public void AppendVertex(double x, double y, double z) {
            fmeMesh_->appendVertex(x, y, z);
        }

        public void AppendVertexNormal(double x, double y, double z) {
            fmeMesh_->appendVertexNormal(x, y, z);
        }

        /// <summary>
        /// x, y and z must each hold at least numPoints values. Normals are appended one call at a
        /// time, in index order.
        /// </summary>
        public void AppendVertexNormals(int numPoints, double[] x, double[] y, double[] z) {
            for (int i = 0; i < numPoints; i++) {
                fmeMesh_->appendVertexNormal(x[i], y[i], z[i]);
            }
        }

        /// <summary>
        /// Same rule as AppendVertexNormals: x, y and z each need at least numPoints entries.
        /// </summary>
        public void AppendVertices(int numPoints, double[] x, double[] y, double[] z) {
            for (int i = 0; i < numPoints; i++) {
                fmeMesh_->appendVertex(x[i], y[i], z[i]);
            }
        }

        public IFMEOCompositeSurface GetAsCompositeSurface() {
            return new FMEOCompositeSurface(dotNetSession_, fmeMesh_->getAsCompositeSurface(), true);
        }

        public IFMEOMultiSurface GetAsMultiSurface() {
            return new FMEOMultiSurface(dotNetSession_, fmeMesh_->getAsMultiSurface(), true);
        }

        public IFMEOMeshPartIterator GetPartIterator() {
            // The new iterator gets this mesh as its parent and is recorded in meshPartIterators_.
            // Hashtable.Add throws on a duplicate key, which a freshly created object never is.
            FMEOMeshPartIterator iterator = new FMEOMeshPartIterator(dotNetSession_, this, fmeMesh_->getPartIterator());
            meshPartIterators_.Add(iterator, iterator);
            return iterator;
        }

        public double[] GetTextureCoordinateAt(int index) {
            double[] value;
            // The native call fills value, and its success flag goes to Check before value is
            // returned.
            Check(fmeMesh_->getTextureCoordinateAt(index, out value));
            return value;
        }

        public void GetTextureCoordinates(double[] u, double[] v, double[] w, double[] q) {
            fmeMesh_->getTextureCoordinates(u, v, w, q);
        }

        public double[,] GetTransformationMatrix() {
            return fmeMesh_->getTransformationMatrix();
        }

        public FMEOCoord3D GetVertexAt(int index) {
            double[] value;
            Check(fmeMesh_->getVertexAt(index, out value));
            // value is read as x, y and z from indices 0, 1 and 2.
            return new FMEOCoord3D(value[0], value[1], value[2]);
        }

        public FMEOCoord3D GetVertexNormalAt(int index) {
            double[] value;
            Check(fmeMesh_->getVertexNormalAt(index, out value));
            return new FMEOCoord3D(value[0], value[1], value[2]);
        }

        public void GetVertexNormals(double[] x, double[] y, double[] z) {
            // false here and true in GetVertexNormalsInLocalCoordinates choose between the two
            // coordinate forms. GetVertices and its local variant follow the same pattern.
            fmeMesh_->getVertexNormals(x, y, z, false);
        }

        public void GetVertices(double[] x, double[] y, double[] z) {
            fmeMesh_->getVertices(x, y, z, false);
        }

        public bool HasTextureCoordinatesQ() {
            // Components are numbered U 0, V 1, W 2 and Q 3, so Q asks about index 3.
            return fmeMesh_->hasTextureCoordinates(3);
        }

        public bool HasTextureCoordinatesU() {
            return fmeMesh_->hasTextureCoordinates(0);
        }

        public bool HasTextureCoordinatesV() {
            return fmeMesh_->hasTextureCoordinates(1);
        }

        public bool HasTextureCoordinatesW() {
            return fmeMesh_->hasTextureCoordinates(2);
        }

        public bool HasTransformationMatrix() {
            return fmeMesh_->hasTransformationMatrix();
        }

        public int MaxEdgeNumber() {
            return fmeMesh_->maxEdgeNumber();
        }

        public int NumTextureCoordinates() {
            return fmeMesh_->numTextureCoordinates();
        }

        public int NumVertexNormals() {
            return fmeMesh_->numVertexNormals();
        }

        public int NumVertices() {
            return fmeMesh_->numVertices();
        }

        public bool RemoveDegenerateTriangleMeshParts() {
            return fmeMesh_->removeDegenerateTriangleMeshParts();
        }

        public void RemoveTransformationMatrix() {
            fmeMesh_->removeTransformationMatrix();
        }

        public void ResolvePartDefaults() {
            fmeMesh_->resolvePartDefaults();
        }

        public void SetTransformationMatrix(double[, ] transformationMatrix) {
            fmeMesh_->setTransformationMatrix(transformationMatrix);
        }

        public void optimizeVertexPool() {
            fmeMesh_->optimizeVertexPool();
        }

        public void GetVertexNormalsInLocalCoordinates(double[] x, double[] y, double[] z) {
            fmeMesh_->getVertexNormals(x, y, z, true);
        }

        public void GetVerticesInLocalCoordinates(double[] x, double[] y, double[] z) {
            fmeMesh_->getVertices(x, y, z, true);
        }

        /// <summary>
        /// The first count indices of a part's list; a list not given stays null.
        /// </summary>
        private static int[] Indices(int[] indices, int count) {
            // ArraySegment throws if count is negative or larger than the array. Example: indices
            // {7, 8, 9, 10} with count 2 gives {7, 8}.
            return indices == null ? null : new ArraySegment<int>(indices, 0, count).ToArray();
        }

        private void dispose() {
            // Only an owning wrapper destroys the native mesh. The deregistration below runs
            // either way and undoes the constructor's AddMeshReference.
            if (ownsNative_) {
                Native.Destroy(fmeMesh_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMeshReference(this);
            fmeMesh_ = null;
        }
    }
}
