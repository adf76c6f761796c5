/*
 * Declares a disposable iterator over simple-surface parts, with Next marshaling its bool as one
 * byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSimpleSurfaceIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOSimpleSurface GetPart();
    }
}
