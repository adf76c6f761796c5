/*
 * Declares a disposable iterator over segment parts: Next returns a bool marshaled as one byte,
 * Reset returns nothing, and GetPart returns an IFMEOSegment.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOSegmentIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOSegment GetPart();
    }
}
