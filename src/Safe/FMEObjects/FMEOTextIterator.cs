/*
 * Wraps a native iterator over the texts of a multi-text. Next and Reset move it, and GetPart
 * wraps the current text through FMEOGeometryTools.Wrap. The parent multi-text is kept for
 * ParentMultiText. Explicit disposal destroys the native iterator and nulls the pointer, so
 * Dispose must be the last call.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOTextIterator.
    /// </summary>
    internal sealed partial class FMEOTextIterator : IFMEOTextIterator {
        private FMEOSession dotNetSession_;
        private FMEOMultiText parentMultiText_;
        private unsafe fme.v1_1.ITextIterator* fmeTextIterator_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="parentMultiText">The multi-text that created this iterator.</param>
        /// <param name="fmeTextIterator">The native fme text iterator.</param>
        internal unsafe FMEOTextIterator(FMEOSession session, FMEOMultiText parentMultiText, fme.v1_1.ITextIterator* fmeTextIterator) {
            dotNetSession_ = session;
            parentMultiText_ = parentMultiText;
            fmeTextIterator_ = fmeTextIterator;
        }


        internal FMEOMultiText ParentMultiText {
            get {
                return parentMultiText_;
            }
        }


        internal unsafe fme.v1_1.ITextIterator* NativeFMETextIterator {
            get {
                return fmeTextIterator_;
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

    internal sealed unsafe partial class FMEOTextIterator {
        public bool Next() {
            return fmeTextIterator_->next();
        }

        public void Reset() {
            fmeTextIterator_->reset();
        }

        public IFMEOText GetPart() {
            // The text is cast up to IGeometry* for the shared Wrap, then cast back to IFMEOText.
            // A wrapper of another kind would throw InvalidCastException.
            return (IFMEOText)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeTextIterator_->getPart(),
                                                     false);
        }

        private void dispose() {
            // Destroyed unconditionally, then nulled.
            Native.Destroy(fmeTextIterator_);
            fmeTextIterator_ = null;
        }
    }
}
