/*
 * Declares a disposable iterator over simple-solid parts, with Next marshaling its bool as one
 * byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSimpleSolidIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOSimpleSolid GetPart();
    }
}
