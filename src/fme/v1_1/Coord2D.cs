/*
 * A 16-byte sequential value type marked as a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fme.v1_1
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal partial struct Coord2D
    {
        /// <summary>
        /// The double covers only the first 8 of the 16 bytes that Size fixes.
        /// </summary>
        private double data;
    }
}
