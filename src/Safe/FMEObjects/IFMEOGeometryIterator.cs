/*
 * Declares a disposable cursor over geometry parts: Next advances and reports through a one-byte
 * bool, GetPart returns the current part, and Reset returns the cursor to its start.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOGeometryIterator : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next();

        void Reset();

        IFMEOGeometry GetPart();
    }
}
