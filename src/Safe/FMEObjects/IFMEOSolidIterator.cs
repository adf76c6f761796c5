/*
 * Declares a disposable iterator over solid parts, with Next marshaling its bool as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSolidIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOSolid GetPart();
    }
}
