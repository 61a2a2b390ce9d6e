/*
 * Opaque 72-byte value type with a native C++ class layout; the private long only forces
 * eight-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(65)]
    internal struct _ATL_OBJMAP_ENTRY30
    {
        private long alignment;
    }
}
