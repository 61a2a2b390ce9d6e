// Stand-in for the civil layer's tree-container allocator (TreeContainerMem): native blocks of a
// given size, given back with the same size.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Civil
{
    public static unsafe class TreeContainerMem
    {
        public static void* alloc(ulong size)
        {
            void* block = (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
            for (ulong i = 0; i < size; i++)
                ((byte*)block)[i] = 0;
            return block;
        }

        public static void delete(void* block, ulong size)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }
}
