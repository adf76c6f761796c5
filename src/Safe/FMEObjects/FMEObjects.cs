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
    }
}
