/*
 * A public 24-byte sequential value type marked as a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fme.v1_1
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    public struct Coord3D
    {
        /// <summary>
        /// The double covers only the first 8 of the 24 bytes that Size fixes.
        /// </summary>
        private double data;
    }
}
