// Stand-in for the CAD host's attribute that names the native class a managed wrapper stands for
// (Autodesk.AutoCAD.Runtime.WrapperAttribute).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string wrappedClass) { WrappedClass = wrappedClass; }

        public string WrappedClass { get; }
    }
}
