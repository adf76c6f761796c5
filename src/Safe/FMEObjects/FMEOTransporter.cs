/*
 * Wraps a native transporter that sends and receives features: SendFeature and SendEndDataSignal
 * send, while StartReceivingFeatures, More and GetFeature receive. Failed native calls throw the
 * session's native error, through Check or directly in GetFeature. Close, More, Status and
 * GetPortNumber return or ignore the native result. Ownership is set at construction and can be
 * changed through OwnsNative, and dispose destroys the native transporter only when it is set.
 */
using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Implementation of IFMEOTransporter.
    /// </summary>
    internal sealed partial class FMEOTransporter : IFMEOTransporter {
        private FMEOSession dotNetSession_;
        private unsafe fme.v1_1.ITransporter* fmeTransporter_;
        private bool ownsNative_;

        /// <summary>
        /// </summary>
        /// <param name="session">The session wrapper object.</param>
        /// <param name="fmeTransporter">The native fme transporter.</param>
        /// <param name="ownsNative">Whether this wrapper owns the native transporter.</param>
        internal unsafe FMEOTransporter(FMEOSession session, fme.v1_1.ITransporter* fmeTransporter, bool ownsNative) {
            dotNetSession_ = session;
            fmeTransporter_ = fmeTransporter;
            ownsNative_ = ownsNative;
        }

        internal unsafe fme.v1_1.ITransporter* NativeFMETransporter {
            get {
                return fmeTransporter_;
            }
        }

        /// <summary>
        /// Settable after construction. The value at dispose time decides whether the native
        /// transporter is destroyed.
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
            // KeepAlive keeps the wrapper reachable until dispose has finished.
            System.GC.KeepAlive(this);
        }
    }

    internal sealed unsafe partial class FMEOTransporter {
        private void Check(bool succeeded) {
            if (!succeeded) {
                throw dotNetSession_.NativeError();
            }
        }

        public void Close() {
            fmeTransporter_->close();
        }

        public IFMEOFeature GetFeature() {
            // The feature is created first so the native call has one to fill. On failure it is
            // disposed before the error is thrown, so only a filled feature is returned.
            FMEOFeature feature = (FMEOFeature)dotNetSession_.CreateFeature();
            if (!fmeTransporter_->getFeature(feature.NativeFMEFeature)) {
                feature.Dispose();
                throw dotNetSession_.NativeError();
            }
            return feature;
        }

        public int GetPortNumber() {
            return fmeTransporter_->getPortNumber();
        }

        public bool More(bool waitForData) {
            // waitForData is passed to the native call unchanged.
            return fmeTransporter_->more(waitForData);
        }

        public void SendEndDataSignal() {
            Check(fmeTransporter_->sendEndDataSignal());
        }

        public void SendFeature(IFMEOFeature feature) {
            // NativeFeature gets the feature's native pointer and is given the method name to use
            // in its errors.
            Check(fmeTransporter_->sendFeature(FMEOGeometryBase.NativeFeature(feature, "SendFeature")));
        }

        public void StartReceivingFeatures() {
            Check(fmeTransporter_->startReceivingFeatures());
        }

        public bool Status() {
            return fmeTransporter_->status();
        }

        private void dispose() {
            if (ownsNative_) {
                Native.Destroy(fmeTransporter_);
            }
            // Cleared whether or not the native transporter was destroyed, so the wrapper no
            // longer points at it.
            fmeTransporter_ = null;
        }
    }
}
