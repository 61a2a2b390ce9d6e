// Stand-in for the civil layer's native pressure network part (AeccDbPressurePart): the attributes of
// the part, by id, each with its name and value, as the part's size gave them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Autodesk.Civil
{
    public unsafe struct AeccDbPressurePart
    {
        private IntPtr attributes;

        internal sealed class Attribute
        {
            public string Name;
            public object Value;
        }

        public static AeccDbPressurePart* create()
        {
            var part = (AeccDbPressurePart*)Marshal.AllocHGlobal(sizeof(AeccDbPressurePart));
            part->attributes = GCHandle.ToIntPtr(GCHandle.Alloc(new SortedDictionary<uint, Attribute>()));
            return part;
        }

        public static void setAttribute(AeccDbPressurePart* part, uint id, string name, object value) =>
            Of(part)[id] = new Attribute { Name = name, Value = value };

        public static uint[] getAttributeIds(AeccDbPressurePart* part) => Of(part).Keys.ToArray();

        /// False where the part has no attribute of the id.
        internal static bool getAttribute(AeccDbPressurePart* part, uint id, out string name, out object value)
        {
            bool found = Of(part).TryGetValue(id, out Attribute attribute);
            name = attribute?.Name;
            value = attribute?.Value;
            return found;
        }

        private static SortedDictionary<uint, Attribute> Of(AeccDbPressurePart* part) =>
            (SortedDictionary<uint, Attribute>)GCHandle.FromIntPtr(part->attributes).Target;
    }
}
