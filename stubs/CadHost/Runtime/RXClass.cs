// Stand-in for the CAD host's runtime class (Autodesk.AutoCAD.Runtime.RXClass) of a .NET class.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXClass : RXObject
    {
        internal RXClass(Type type) { Type = type; }

        internal Type Type { get; }

        public string Name => Type.Name;

        public bool IsDerivedFrom(RXClass other) => other != null && other.Type.IsAssignableFrom(Type);
    }
}
