// Stand-in for the CAD host's runtime class (Autodesk.AutoCAD.Runtime.RXClass) of a managed type: its
// name and its DXF name (a polyline's is LWPOLYLINE, others their type name in capitals).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public sealed class RXClass
    {
        internal RXClass(Type type) { Type = type; }

        internal Type Type { get; }

        public string Name => "AcDb" + Type.Name;
        public string DxfName => Type == typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) ? "LWPOLYLINE" : Type.Name.ToUpperInvariant();

        /// True when the other class is this one or one it derives from.
        public bool IsDerivedFrom(RXClass other) => other != null && other.Type.IsAssignableFrom(Type);

        public override bool Equals(object obj) => obj is RXClass other && other.Type == Type;
        public override int GetHashCode() => Type.GetHashCode();
    }
}
