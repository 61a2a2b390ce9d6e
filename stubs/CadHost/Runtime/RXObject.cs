// Stand-in for the CAD host's runtime object (Autodesk.AutoCAD.Runtime.RXObject): here only the way to
// the runtime class of a managed type.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract class RXObject
    {
        public static RXClass GetClass(Type type) => RXClass.For(type);
    }
}
