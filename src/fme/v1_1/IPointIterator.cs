/*
 * Declares IPointIterator as an opaque eight-byte native C++ class holding one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fme.v1_1
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal partial struct IPointIterator
    {
        private long data;
    }
}
