// Stand-in for the CAD host's runtime class (Autodesk.AutoCAD.Runtime.RXClass) of a managed type, one
// per type: its name (the native class its Wrapper attribute names, else AcDb and the type name) and
// its DXF name (a polyline's is LWPOLYLINE, others their type name in capitals).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.AutoCAD.Runtime
{
    public sealed class RXClass
    {
        private static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();

        private RXClass(Type type) { Type = type; }

        internal static RXClass For(Type type)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(type, out RXClass rxClass))
                    classes[type] = rxClass = new RXClass(type);
                return rxClass;
            }
        }

        internal Type Type { get; }

        public string Name => Type.GetCustomAttribute<WrapperAttribute>()?.WrappedClass ?? "AcDb" + Type.Name;
        public string DxfName => Type == typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) ? "LWPOLYLINE" : Type.Name.ToUpperInvariant();

        /// True when the other class is this one or one it derives from.
        public bool IsDerivedFrom(RXClass other) => other != null && other.Type.IsAssignableFrom(Type);

        public override bool Equals(object obj) => obj is RXClass other && other.Type == Type;
        public override int GetHashCode() => Type.GetHashCode();
    }
}
