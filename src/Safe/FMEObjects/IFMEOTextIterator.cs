/*
 * Declares a disposable iterator over text parts, with Next marshaling its bool as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOTextIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOText GetPart();
    }
}
