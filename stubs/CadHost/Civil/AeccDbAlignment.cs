// Stand-in for the civil layer's native alignment (AeccDbAlignment), as far as its superelevation
// data goes: create lays out one element per station given, in native memory.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Civil
{
    public unsafe struct AeccDbAlignment
    {
        public AeccSuperElevationData superElevation;

        public static AeccDbAlignment* create(params double[] superElevationStations)
        {
            var alignment = (AeccDbAlignment*)Marshal.AllocHGlobal(sizeof(AeccDbAlignment));
            *alignment = default(AeccDbAlignment);
            int count = superElevationStations.Length;
            var elements = (AeccSuperElevationDataElement*)Marshal.AllocHGlobal(Math.Max(1, count) * sizeof(AeccSuperElevationDataElement));
            for (int i = 0; i < count; i++)
            {
                elements[i] = default(AeccSuperElevationDataElement);
                elements[i].rawStation = superElevationStations[i];
                elements[i].pointType = AeccSuperElevationDataElement.TransitionPointType.Manual;
            }
            alignment->superElevation.count = count;
            alignment->superElevation.elements = elements;
            return alignment;
        }

        public static void destroy(AeccDbAlignment* alignment)
        {
            Marshal.FreeHGlobal((IntPtr)alignment->superElevation.elements);
            Marshal.FreeHGlobal((IntPtr)alignment);
        }
    }

    /// The native superelevation data: its element count sits at byte 28.
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct AeccSuperElevationData
    {
        public int version;
        public fixed byte reserved[24];
        public int count;
        public AeccSuperElevationDataElement* elements;
    }
}
