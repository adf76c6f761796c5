using System;

namespace Safe.FMEObjects {
    /// <summary>
    /// Lock for use by this project.
    /// </summary>
    internal sealed class FMELock : IDisposable {
        /// <summary>
        /// Holds no state, and disposing it has no effect.
        /// </summary>
        public FMELock() {
        }


        protected void Dispose(bool disposing) {
        }

        /// <summary>
        /// Dispose performs no work, so using this lock in a using block gives no mutual exclusion.
        /// </summary>
        public void Dispose() {
            Dispose(true /* Is explicitly disposing */);
            System.GC.SuppressFinalize(this);
        }
    }
}
