/*
 * Wraps a native iterator over the segments of a path. Next and Reset move it, and GetPart wraps
 * the current segment through FMEOGeometryTools.Wrap. The creating FMEOPath is kept for
 * ParentPath. Explicit disposal destroys the native iterator and nulls the pointer, so Dispose
 * must be the last call.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOSegmentIterator.
    /// </summary>
    internal sealed partial class FMEOSegmentIterator : IFMEOSegmentIterator {
        private FMEOSession dotNetSession_;
        private FMEOPath parentPath_;
        private unsafe fme.v1_1.ISegmentIterator* fmeSegmentIterator_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="parentPath">The path that created this iterator.</param>
        /// <param name="fmeSegmentIterator">The native fme segment iterator.</param>
        internal unsafe FMEOSegmentIterator(FMEOSession session, FMEOPath parentPath, fme.v1_1.ISegmentIterator* fmeSegmentIterator) {
            dotNetSession_ = session;
            parentPath_ = parentPath;
            fmeSegmentIterator_ = fmeSegmentIterator;
        }


        internal FMEOPath ParentPath {
            get {
                return parentPath_;
            }
        }


        internal unsafe fme.v1_1.ISegmentIterator* NativeFMESegmentIterator {
            get {
                return fmeSegmentIterator_;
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

    internal sealed unsafe partial class FMEOSegmentIterator {
        public bool Next() {
            return fmeSegmentIterator_->next();
        }

        public void Reset() {
            fmeSegmentIterator_->reset();
        }

        public IFMEOSegment GetPart() {
            // The segment is cast up to IGeometry* so the shared Wrap can build its wrapper, then
            // cast back to IFMEOSegment. A wrapper of any other kind would throw
            // InvalidCastException.
            return (IFMEOSegment)FMEOGeometryTools.Wrap(dotNetSession_,
                                                        (fme.v1_1.IGeometry*)fmeSegmentIterator_->getPart(), false);
        }

        private void dispose() {
            // Destroyed unconditionally, then nulled.
            Native.Destroy(fmeSegmentIterator_);
            fmeSegmentIterator_ = null;
        }
    }
}
