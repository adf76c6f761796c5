/*
 * Wraps a native iterator over the objects of a library and keeps a reference to the FMEOLibrary
 * that created it. Type reports the kind of the current object and GetReference gives its
 * reference number. GetAsAppearanceCopy and GetAsTextureCopy wrap the copy that the native call
 * returns. Each getter throws the session's native error when the native call fails or returns
 * null, while Next returns the native result as is. Explicit disposal destroys the native iterator
 * and clears the pointer, so Dispose must be the last call.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOLibraryIterator.
    /// </summary>
    internal sealed partial class FMEOLibraryIterator : IFMEOLibraryIterator {
        private FMEOSession dotNetSession_;
        /// <summary>
        /// Holding the parent library keeps it reachable for as long as this iterator is.
        /// </summary>
        private FMEOLibrary parentLibrary_;
        private unsafe fme.v1_1.ILibraryIterator* fmeLibraryIterator_;
        /// <summary>
        /// This field is never assigned, so it keeps the default value of
        /// false.
        /// </summary>
        private bool ownsNative_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="parentLibrary">The library that created this iterator.</param>
        /// <param name="fmeLibraryIterator">The native, fme library iterator.</param>
        internal unsafe FMEOLibraryIterator(FMEOSession session, FMEOLibrary parentLibrary, fme.v1_1.ILibraryIterator* fmeLibraryIterator) {
            dotNetSession_ = session;
            parentLibrary_ = parentLibrary;
            fmeLibraryIterator_ = fmeLibraryIterator;
        }

        internal FMEOLibrary ParentLibrary {
            get {
                return parentLibrary_;
            }
        }


        internal unsafe fme.v1_1.ILibraryIterator* NativeFMELibraryIterator {
            get {
                return fmeLibraryIterator_;
            }
        }

        protected void Dispose(bool disposing) {
            if (disposing) {
                // Only explicit disposal releases the native iterator. Dispose(false) does
                // nothing.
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

    internal sealed unsafe partial class FMEOLibraryIterator {
        public IFMEOAppearance GetAsAppearanceCopy() {
            fme.v1_1.IAppearance* appearance = fmeLibraryIterator_->getAsAppearanceCopy();
            if (appearance == null) {
                throw dotNetSession_.NativeError();
            }
            return new FMEOAppearance(dotNetSession_, appearance, true);
        }

        public IFMEOTexture GetAsTextureCopy() {
            fme.v1_1.ITexture* texture = fmeLibraryIterator_->getAsTextureCopy();
            if (texture == null) {
                throw dotNetSession_.NativeError();
            }
            return new FMEOTexture(dotNetSession_, texture, true);
        }

        public uint GetReference() {
            uint reference;
            // If the native call returns false, the out value is discarded and the session's error
            // is thrown instead.
            if (!fmeLibraryIterator_->getReference(out reference)) {
                throw dotNetSession_.NativeError();
            }
            return reference;
        }

        public bool Next() {
            return fmeLibraryIterator_->next();
        }

        public FMEOLibraryObjectType Type() {
            int type;
            if (!fmeLibraryIterator_->type(out type)) {
                throw dotNetSession_.NativeError();
            }
            // The cast does not validate the value. An int with no named FMEOLibraryObjectType
            // member is returned unchanged.
            return (FMEOLibraryObjectType)type;
        }

        private void dispose() {
            // The native iterator is destroyed unconditionally; ownsNative_ is not consulted here.
            Native.Destroy(fmeLibraryIterator_);
            fmeLibraryIterator_ = null;
        }
    }
}
