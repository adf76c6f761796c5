namespace Safe.FMEObjects {
    /// <summary>
    /// Utilities for initializing/terminating the FME Objects .NET Assembly.
    /// </summary>
    public sealed class FMEObjects {
        /// <summary>
        /// Hidden constructor to prevent users from instantiating this class.
        /// </summary>
        private FMEObjects() {
        }


        #region Private static data

        /// <summary>
        /// Shared by every user of the static session state below.
        /// </summary>
        private static FMELock lock_ = new FMELock();

        /// <summary>
        /// Counts the users of the shared session, which starts out as null.
        /// </summary>
        private static int refCount_ = 0;
        private static FMEOSession dotNetSession_ = null;

        #endregion

        /// <summary>
        /// Gives the shared session, made on the first call. Each caller disposes it once; the last
        /// dispose destroys it.
        /// </summary>
        public static IFMEOSession CreateSession() {
            lock (lock_) {
                if (dotNetSession_ == null) {
                    unsafe {
                        dotNetSession_ = new FMEOSession(fme.v1_1.ISession.createSession());
                    }
                }
                refCount_++;
                return dotNetSession_;
            }
        }

        /// <summary>
        /// Counts one holder of the shared session out; true when it was the last, and the session
        /// is to be destroyed.
        /// </summary>
        internal static bool ReleaseSession() {
            lock (lock_) {
                refCount_--;
                if (refCount_ > 0) {
                    return false;
                }
                refCount_ = 0;
                dotNetSession_ = null;
                return true;
            }
        }
    }
}
