// Stand-in for the civil layer's native pressure part size (AeccPressurePart): 104 bytes from the
// tree-container allocator that keep its domain, part type, state, catalog guid and property values.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.Civil
{
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    public unsafe struct AeccPressurePart
    {
        public enum State
        {
            aeccDbPressurePartSizeStateValid = 0,
            aeccDbPressurePartSizeStateInvalid = 1,
        }

        private int domain;
        private int partType;
        private State state;
        private IntPtr values;

        private sealed class Values
        {
            public string Guid;
            public Dictionary<int, object> Properties;
        }

        public static AeccPressurePart* create(int domain, int partType, string guid, IDictionary<int, object> properties)
        {
            var part = (AeccPressurePart*)TreeContainerMem.alloc(104);
            part->domain = domain;
            part->partType = partType;
            part->state = State.aeccDbPressurePartSizeStateValid;
            part->values = GCHandle.ToIntPtr(GCHandle.Alloc(new Values { Guid = guid, Properties = new Dictionary<int, object>(properties) }));
            return part;
        }

        public static void destroy(AeccPressurePart* part)
        {
            if (part->values != IntPtr.Zero)
                GCHandle.FromIntPtr(part->values).Free();
            part->values = IntPtr.Zero;
            part->state = State.aeccDbPressurePartSizeStateInvalid;
        }

        public static int getDomain(AeccPressurePart* part) => part->domain;
        public static int getPartType(AeccPressurePart* part) => part->partType;
        public static State getState(AeccPressurePart* part) => part->state;
        public static string getGuid(AeccPressurePart* part) => Of(part).Guid;

        /// Two sizes are the same when they carry the same catalog guid.
        public static bool isEqual(AeccPressurePart* a, AeccPressurePart* b) =>
            a->values != IntPtr.Zero && b->values != IntPtr.Zero && string.Equals(Of(a).Guid, Of(b).Guid, StringComparison.OrdinalIgnoreCase);

        /// The value kept for the context, or null where the size has none.
        public static object getProperty(AeccPressurePart* part, int contextType) =>
            Of(part).Properties.TryGetValue(contextType, out object value) ? value : null;

        internal static IDictionary<int, object> getProperties(AeccPressurePart* part) => Of(part).Properties;

        private static Values Of(AeccPressurePart* part)
        {
            if (part->values == IntPtr.Zero)
                throw new InvalidOperationException("The part size was destroyed.");
            return (Values)GCHandle.FromIntPtr(part->values).Target;
        }
    }
}
