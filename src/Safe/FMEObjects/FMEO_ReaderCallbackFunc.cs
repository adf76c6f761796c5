/*
 * Declares a callback given a cached-feature count that returns a one-byte marshaled bool.
 */
using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool FMEO_ReaderCallbackFunc(int numFeaturesCached);
}
