/*
 * Opaque 16-byte native C++ class layout with no exposed fields; the private long gives eight-byte
 * alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std.tr1
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    internal struct _Ref_count_base
    {
        private long alignment;
    }
}
