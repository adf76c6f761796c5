/*
 * An 8-byte sequential value type marked as a native C++ class, filled by its one long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fme.v1_1
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal partial struct IAggregate
    {
        private long data;
    }
}
