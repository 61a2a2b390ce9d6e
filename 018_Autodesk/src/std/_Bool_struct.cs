/*
 * Opaque four-byte native C++ class layout; its single int field sets both size and alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(65)]
    internal struct _Bool_struct
    {
        private int alignment;
    }
}
