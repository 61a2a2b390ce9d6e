// Stand-in for the CAD host's runtime class (Autodesk.AutoCAD.Runtime.RXClass): one per managed type,
// named by the type's Wrapper attribute (the native class it stands for) or else by the type itself,
// and derived from the classes of the type's base types.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXClass : RXObject
    {
        private static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();
        private readonly Type type;

        private RXClass(Type type) { this.type = type; }

        internal static RXClass For(Type type)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(type, out RXClass rxClass))
                    classes[type] = rxClass = new RXClass(type);
                return rxClass;
            }
        }

        public string Name => type.GetCustomAttribute<WrapperAttribute>()?.WrappedClass ?? type.Name;

        public bool IsDerivedFrom(RXClass other) => other != null && other.type.IsAssignableFrom(type);
    }
}
