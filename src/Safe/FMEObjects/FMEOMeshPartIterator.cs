/*
 * Wraps a native iterator over a mesh's parts; FMEOMesh.GetPartIterator creates it with the mesh
 * as parent. Next, Reset and Seek move the iterator. The getters then copy the current part's
 * vertex, normal and texture-coordinate indices into arrays the caller supplies, with a flag
 * choosing front or back texture coordinates. A getter whose native call reports failure throws
 * the session's native error through Check, while the movement and Has methods return the native
 * result as is. Dispose destroys the native iterator and clears the pointer, so it must be the
 * last call.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOMeshPartIterator.
    /// </summary>
    internal sealed partial class FMEOMeshPartIterator : IFMEOMeshPartIterator {
        private FMEOSession dotNetSession_;
        /// <summary>
        /// Holding the parent keeps that geometry reachable while the iterator is in use.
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

        protected void Dispose(bool disposing) {
            if (disposing) {
                this.dispose();
            }
        }

        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
            // KeepAlive keeps the wrapper reachable until the native iterator has been destroyed.
            System.GC.KeepAlive(this);
        }
    }

    internal sealed unsafe partial class FMEOMeshPartIterator {
        public bool Next() {
            return fmeMeshPartIterator_->next();
        }

        public void Reset() {
            fmeMeshPartIterator_->reset();
        }

        public int GetAppearanceReference() {
            int reference;
            // A false result throws before the out value is used.
            if (!fmeMeshPartIterator_->getAppearanceReference(out reference)) {
                throw dotNetSession_.NativeError();
            }
            return reference;
        }

        public void GetTextureCoordinateIndices(int[] texCoordIndices) {
            // false selects the front texture coordinates. GetTextureCoordinateIndicesBack passes
            // true for the back side.
            Check(fmeMeshPartIterator_->getTextureCoordinateIndices(texCoordIndices, false));
        }

        public void GetTextureCoordinateIndicesBack(int[] backTexCoordIndices) {
            Check(fmeMeshPartIterator_->getTextureCoordinateIndices(backTexCoordIndices, true));
        }

        public void GetVertexIndices(int[] vertexIndices) {
            Check(fmeMeshPartIterator_->getVertexIndices(vertexIndices));
        }

        public void GetVertexNormalIndices(int[] vertexNormalIndices) {
            Check(fmeMeshPartIterator_->getVertexNormalIndices(vertexNormalIndices));
        }

        public bool HasTextureCoords() {
            // The same front/back flag as the index getters: false here, true in
            // HasTextureCoordsBack.
            return fmeMeshPartIterator_->hasTextureCoords(false);
        }

        public bool HasTextureCoordsBack() {
            return fmeMeshPartIterator_->hasTextureCoords(true);
        }

        public bool HasVertexNormals() {
            return fmeMeshPartIterator_->hasVertexNormals();
        }

        public bool Seek(int index) {
            return fmeMeshPartIterator_->seek(index);
        }

        public bool SideExists(bool front) {
            return fmeMeshPartIterator_->sideExists(front);
        }

        public int NumVertices() {
            int count;
            Check(fmeMeshPartIterator_->numVertices(out count));
            return count;
        }

        /// <summary>
        /// Turns a false native result into the session's native error, thrown as an exception.
        /// </summary>
        private void Check(bool succeeded) {
            if (!succeeded) {
                throw dotNetSession_.NativeError();
            }
        }

        private void dispose() {
            // Destroyed unconditionally, then nulled.
            Native.Destroy(fmeMeshPartIterator_);
            fmeMeshPartIterator_ = null;
        }
    }
}
