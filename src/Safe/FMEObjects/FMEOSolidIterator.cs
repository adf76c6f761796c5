/*
 * Wraps a native iterator over the solids of a multi-solid. Next and Reset move it, and GetPart
 * wraps the current solid through FMEOGeometryTools.Wrap. The parent multi-solid is kept and
 * returned by ParentGeometry. Explicit disposal destroys the native iterator and nulls the
 * pointer, so Dispose must be the last call.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOSolidIterator.
    /// </summary>
    internal sealed partial class FMEOSolidIterator : IFMEOSolidIterator {
        private FMEOSession dotNetSession_;
        private FMEOMultiSolid parentMultiSolid_;
        private unsafe fme.v1_1.ISolidIterator* fmeSolidIterator_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="parentMultiSolid">The multi-solid that created this iterator.</param>
        /// <param name="fmeSolidIterator">The native fme solid iterator.</param>
        internal unsafe FMEOSolidIterator(FMEOSession session, FMEOMultiSolid parentMultiSolid, fme.v1_1.ISolidIterator* fmeSolidIterator) {
            dotNetSession_ = session;
            parentMultiSolid_ = parentMultiSolid;
            fmeSolidIterator_ = fmeSolidIterator;
        }


        /// <summary>
        /// The field is an FMEOMultiSolid, but it is returned here through the wider IFMEOGeometry
        /// interface.
        /// </summary>
        internal IFMEOGeometry ParentGeometry {
            get {
                return parentMultiSolid_;
            }
        }


        internal unsafe fme.v1_1.ISolidIterator* NativeFMESolidIterator {
            get {
                return fmeSolidIterator_;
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

    internal sealed unsafe partial class FMEOSolidIterator {
        public bool Next() {
            return fmeSolidIterator_->next();
        }

        public void Reset() {
            fmeSolidIterator_->reset();
        }

        public IFMEOSolid GetPart() {
            // The solid is cast up to IGeometry* for the shared Wrap, then cast back to
            // IFMEOSolid. A wrapper of another kind would throw InvalidCastException.
            return (IFMEOSolid)FMEOGeometryTools.Wrap(dotNetSession_, (fme.v1_1.IGeometry*)fmeSolidIterator_->getPart(),
                                                      false);
        }

        private void dispose() {
            Native.Destroy(fmeSolidIterator_);
            fmeSolidIterator_ = null;
        }
    }
}
