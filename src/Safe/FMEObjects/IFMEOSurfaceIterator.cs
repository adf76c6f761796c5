/*
 * Declares a disposable iterator over surface parts, with Next marshaling its bool as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSurfaceIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOSurface GetPart();
    }
}
