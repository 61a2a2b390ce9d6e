// Stand-in for the civil layer's native pressure part catalog (AeccPressurePartCatalog): the part
// sizes it was given, which it owns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Autodesk.Civil
{
    public unsafe struct AeccPressurePartCatalog
    {
        private IntPtr sizes;

        public static AeccPressurePartCatalog* create()
        {
            var catalog = (AeccPressurePartCatalog*)Marshal.AllocHGlobal(sizeof(AeccPressurePartCatalog));
            catalog->sizes = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
            return catalog;
        }

        public static void addPart(AeccPressurePartCatalog* catalog, AeccPressurePart* size) => Sizes(catalog).Add((IntPtr)size);

        /// The part types of the domain that the catalog has sizes of, each once, in the order first met.
        public static int[] getPartTypes(AeccPressurePartCatalog* catalog, int domain) =>
            Sizes(catalog).Where(s => AeccPressurePart.getDomain((AeccPressurePart*)s) == domain)
                .Select(s => AeccPressurePart.getPartType((AeccPressurePart*)s)).Distinct().ToArray();

        public static IntPtr[] getParts(AeccPressurePartCatalog* catalog, int partType) =>
            Sizes(catalog).Where(s => AeccPressurePart.getPartType((AeccPressurePart*)s) == partType).ToArray();

        public static void destroy(AeccPressurePartCatalog* catalog)
        {
            foreach (IntPtr size in Sizes(catalog))
            {
                AeccPressurePart.destroy((AeccPressurePart*)size);
                TreeContainerMem.delete((void*)size, 104ul);
            }
            GCHandle.FromIntPtr(catalog->sizes).Free();
            Marshal.FreeHGlobal((IntPtr)catalog);
        }

        private static List<IntPtr> Sizes(AeccPressurePartCatalog* catalog) => (List<IntPtr>)GCHandle.FromIntPtr(catalog->sizes).Target;
    }
}
