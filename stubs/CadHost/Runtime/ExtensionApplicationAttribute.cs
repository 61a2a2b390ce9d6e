// Stand-in for the CAD host's assembly attribute naming a plug-in's IExtensionApplication class
// (Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }

        public Type Type { get; }
    }
}
