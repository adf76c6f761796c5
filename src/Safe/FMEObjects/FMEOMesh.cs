using System;
using System.Collections;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOMesh.
    /// </summary>
    internal sealed partial class FMEOMesh : IFMEOMesh {
        /// <summary>
        /// Session wrapper this mesh was created under; the constructor registers the mesh with
        /// that session's geometry tools.
        /// </summary>
        private FMEOSession dotNetSession_;
        private unsafe fme.v1_1.IMesh* fmeMesh_;
        private Hashtable meshPartIterators_;
        private Hashtable faceIterators_;
        /// <summary>
        /// When false, the native mesh belongs to something else and this wrapper only borrows it.
        /// </summary>
        private bool ownsNative_;

        public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor) {
            if (visitor == null) {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }
            // Each visitor interface carries its own version. A visitor built against another
            // version is rejected before any Visit call.
            int expectedVersion = 1;
            if (visitor.Version != expectedVersion) {
                throw new FMEOException("Incorrect visitor version for IFMEOGeometryVisitor. Version " + expectedVersion
                    + " expected. Version " + visitor.Version + " received");
            }
            visitor.VisitMesh(this);
        }

        public void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor simpleSurfaceVisitor) {
            if (simpleSurfaceVisitor == null) {
                throw new FMEOException("AcceptSimpleSurfaceVisitor(): The supplied IFMEOSimpleSurfaceVisitor was NULL.");
            }
            // The simple surface visitor expects version 2, unlike the geometry and surface
            // visitors, which expect version 1.
            int expectedVersion = 2;
            if (simpleSurfaceVisitor.Version != expectedVersion) {
                throw new FMEOException("Incorrect visitor version for IFMEOSimpleSurfaceVisitor. Version " + expectedVersion
                    + " expected. Version " + simpleSurfaceVisitor.Version + " received");
            }
            simpleSurfaceVisitor.VisitMesh(this);
        }

        public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor) {
            if (visitor == null) {
                throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
            }
            int expectedVersion = 1;
            if (visitor.Version != expectedVersion) {
                throw new FMEOException("Incorrect visitor version for IFMEOSurfaceVisitor. Version " + expectedVersion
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
            // The initial capacity is 5 and the load factor 1.0, so the table grows only when it
            // is completely full.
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
        /// Settable so that ownership of the native mesh can be handed over after construction.
        /// </summary>
        internal bool OwnsNative {
            get {
                return ownsNative_;
            }
            set {
                ownsNative_ = value;
            }
        }

        /// <summary>
        /// Only an explicit dispose releases the native side. A call with false does nothing here.
        /// </summary>
        protected void Dispose(bool disposing) {
            if (disposing) {
                this.dispose();
            }
        }

        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
            // KeepAlive keeps this wrapper reachable until the native release above has finished.
            System.GC.KeepAlive(this);
        }
    }

    internal sealed unsafe partial class FMEOMesh : FMEOSurfaceBase {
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

        public void AddMeshPart(int numVertices, int[] vertexIndices, int[] vertexNormalIndices, int[] textureCoordinateIndices, int appearanceReference) { throw new NotImplementedException(); }
        public void AddMeshPartExtended(int numVertices, int[] vertexIndices, int[] vertexNormalIndices, int[] frontTextureCoordinateIndices, int[] backTextureCoordinateIndices, int frontAppearanceReference, int backAppearanceReference, bool hasAFront, bool hasABack) { throw new NotImplementedException(); }
        public void AppendMesh(IFMEOMesh otherMesh) { throw new NotImplementedException(); }
        public void AppendMeshCopy(IFMEOMesh otherMesh) { throw new NotImplementedException(); }
        public void AppendTextureCoordinate(double u, double v, double w, double q) { throw new NotImplementedException(); }
        public void AppendTextureCoordinates(int numPoints, double[] u, double[] v, double[] w, double[] q) { throw new NotImplementedException(); }
        public void AppendVertex(double x, double y, double z) { throw new NotImplementedException(); }
        public void AppendVertexNormal(double x, double y, double z) { throw new NotImplementedException(); }
        public void AppendVertexNormals(int numPoints, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
        public void AppendVertices(int numPoints, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
        public IFMEOCompositeSurface GetAsCompositeSurface() { throw new NotImplementedException(); }
        public IFMEOMultiSurface GetAsMultiSurface() { throw new NotImplementedException(); }
        public IFMEOMeshPartIterator GetPartIterator() { throw new NotImplementedException(); }
        public double[] GetTextureCoordinateAt(int index) { throw new NotImplementedException(); }
        public void GetTextureCoordinates(double[] u, double[] v, double[] w, double[] q) { throw new NotImplementedException(); }
        public double[,] GetTransformationMatrix() { throw new NotImplementedException(); }
        public FMEOCoord3D GetVertexAt(int index) { throw new NotImplementedException(); }
        public FMEOCoord3D GetVertexNormalAt(int index) { throw new NotImplementedException(); }
        public void GetVertexNormals(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
        public void GetVertices(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
        public bool HasTextureCoordinatesQ() { throw new NotImplementedException(); }
        public bool HasTextureCoordinatesU() { throw new NotImplementedException(); }
        public bool HasTextureCoordinatesV() { throw new NotImplementedException(); }
        public bool HasTextureCoordinatesW() { throw new NotImplementedException(); }
        public bool HasTransformationMatrix() { throw new NotImplementedException(); }
        public int MaxEdgeNumber() { throw new NotImplementedException(); }
        public int NumTextureCoordinates() { throw new NotImplementedException(); }
        public int NumVertexNormals() { throw new NotImplementedException(); }
        public int NumVertices() { throw new NotImplementedException(); }
        public bool RemoveDegenerateTriangleMeshParts() { throw new NotImplementedException(); }
        public void RemoveTransformationMatrix() { throw new NotImplementedException(); }
        public void ResolvePartDefaults() { throw new NotImplementedException(); }
        public void SetTransformationMatrix(double[, ] transformationMatrix) { throw new NotImplementedException(); }
        public void optimizeVertexPool() { throw new NotImplementedException(); }
        public void GetVertexNormalsInLocalCoordinates(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
        public void GetVerticesInLocalCoordinates(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }

        private void dispose() {
            if (ownsNative_) {
                Native.Destroy(fmeMesh_);
            }
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMeshReference(this);
            fmeMesh_ = null;
        }
    }
}
