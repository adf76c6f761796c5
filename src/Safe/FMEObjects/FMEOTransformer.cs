using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
    /// <summary>
    /// Implementation of IFMEOTransformer.
    /// </summary>
    internal sealed partial class FMEOTransformer : IFMEOTransformer
    {
        /// <summary>
        /// Session wrapper used for calls on the native transformer.
        /// </summary>
        private FMEOSession dotNetSession_;
        private unsafe fme.v1_1.ITransformer* fmeTransformer_;
        private string lastErrMsg_;

        /// <param name="session">The session wrapper object.</param>
        /// <param name="fmeTransformer">The native fme transformer.</param>
        internal unsafe FMEOTransformer(FMEOSession session, fme.v1_1.ITransformer* fmeTransformer)
        {
            dotNetSession_ = session;
            fmeTransformer_ = fmeTransformer;
            // Starts as an empty string, so LastErrorMsg never returns null before the first
            // error.
            lastErrMsg_ = "";
        }
        internal unsafe fme.v1_1.ITransformer* NativeFMETransformer
        {
            get
            {
                return fmeTransformer_;
            }
        }

        /// <summary>
        /// Only an explicit dispose releases the native transformer. A call with false does nothing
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

        public string LastErrorMsg {
            get {
                return lastErrMsg_;
            }
        }

        /// <summary>
        /// Always returns false and never reads either argument.
        /// </summary>
        public bool EditPrompt(IntPtr parentWnd, System.Collections.Specialized.StringCollection directives) {
            return false;
        }
    }
}
