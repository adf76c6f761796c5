using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOMeshPartIterator.
    /// </summary>
    internal sealed partial class FMEOMeshPartIterator : IFMEOMeshPartIterator {
        /// <summary>
        /// Session wrapper used for calls on the native iterator.
        /// </summary>
        private FMEOSession dotNetSession_;
        /// <summary>
        /// Holds a reference to the geometry that created this iterator, so that geometry stays
        /// reachable for as long as the iterator does.
        /// </summary>
        private IFMEOGeometry parentGeometry_;
        private unsafe fme.v1_1.IMeshPartIterator* fmeMeshPartIterator_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="parentGeometry">The geometry that created this iterator.</param>
        /// <param name="fmeMeshPartIterator">The native fme mesh part iterator.</param>
        internal unsafe FMEOMeshPartIterator(FMEOSession session, IFMEOGeometry parentGeometry, fme.v1_1.IMeshPartIterator* fmeMeshPartIterator) {
            dotNetSession_ = session;
            parentGeometry_ = parentGeometry;
            fmeMeshPartIterator_ = fmeMeshPartIterator;
        }


        /// <summary>
        /// Typed as IFMEOGeometry because mesh parts can come from more than one kind of geometry.
        /// </summary>
        internal IFMEOGeometry ParentGeometry {
            get {
                return parentGeometry_;
            }
        }


        internal unsafe fme.v1_1.IMeshPartIterator* NativeFMEMeshPartIterator {
            get {
                return fmeMeshPartIterator_;
            }
        }

        /// <summary>
        /// Only an explicit dispose releases the native iterator. A call with false does nothing
        /// here.
        /// </summary>
        protected void Dispose(bool disposing) {
            if (disposing) {
                this.dispose();
            }
        }

        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
            // KeepAlive keeps the wrapper reachable until the native release above has finished.
            System.GC.KeepAlive(this);
        }
    }

    internal sealed unsafe partial class FMEOMeshPartIterator {
        public bool Next() { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public int GetAppearanceReference() { throw new NotImplementedException(); }
        public void GetTextureCoordinateIndices(int[] texCoordIndices) { throw new NotImplementedException(); }
        public void GetTextureCoordinateIndicesBack(int[] backTexCoordIndices) { throw new NotImplementedException(); }
        public void GetVertexIndices(int[] vertexIndices) { throw new NotImplementedException(); }
        public void GetVertexNormalIndices(int[] vertexNormalIndices) { throw new NotImplementedException(); }
        public bool HasTextureCoords() { throw new NotImplementedException(); }
        public bool HasTextureCoordsBack() { throw new NotImplementedException(); }
        public bool HasVertexNormals() { throw new NotImplementedException(); }
        public bool Seek(int index) { throw new NotImplementedException(); }
        public bool SideExists(bool front) { throw new NotImplementedException(); }
        public int NumVertices() { throw new NotImplementedException(); }

        private void dispose() {
            Native.Destroy(fmeMeshPartIterator_);
            fmeMeshPartIterator_ = null;
        }
    }
}
