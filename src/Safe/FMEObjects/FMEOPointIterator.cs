/*
 * Wraps a native iterator over the points of a multi-point. Next and Reset move it, and GetPart
 * wraps the current point through FMEOGeometryTools.Wrap. The parent multi-point is kept for
 * ParentMultiPoint. Explicit disposal destroys the native iterator and nulls the pointer, so
 * Dispose must be the last call.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOPointIterator.
    /// </summary>
    internal sealed partial class FMEOPointIterator : IFMEOPointIterator {
        private FMEOSession dotNetSession_;
        private FMEOMultiPoint parentMultiPoint_;
        private unsafe fme.v1_1.IPointIterator* fmePointIterator_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="parentMultiPoint">The multi-point that created this iterator.</param>
        /// <param name="fmePointIterator">The native fme point iterator.</param>
        internal unsafe FMEOPointIterator(FMEOSession session, FMEOMultiPoint parentMultiPoint, fme.v1_1.IPointIterator* fmePointIterator) {
            dotNetSession_ = session;
            parentMultiPoint_ = parentMultiPoint;
            fmePointIterator_ = fmePointIterator;
        }


        internal FMEOMultiPoint ParentMultiPoint {
            get {
                return parentMultiPoint_;
            }
        }


        internal unsafe fme.v1_1.IPointIterator* NativeFMEPointIterator {
            get {
                return fmePointIterator_;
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

    internal sealed unsafe partial class FMEOPointIterator {
        public bool Next() {
            return fmePointIterator_->next();
        }

        public void Reset() {
            fmePointIterator_->reset();
        }

        public IFMEOPoint GetPart() {
            // The point is cast up to IGeometry* so the shared Wrap can build its wrapper, then
            // cast back to IFMEOPoint. A wrapper of any other kind would throw
            // InvalidCastException.
            return (IFMEOPoint)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmePointIterator_->getPart(),
                                                      false);
        }

        private void dispose() {
            // Destroyed unconditionally, then nulled.
            Native.Destroy(fmePointIterator_);
            fmePointIterator_ = null;
        }
    }
}
