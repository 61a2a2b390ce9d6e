// Stand-in for the CAD host's runtime object (Autodesk.AutoCAD.Runtime.RXObject): here only the
// lookup of a class's runtime class.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract class RXObject : IDisposable
    {
        public static RXClass GetClass(Type type) => new RXClass(type);

        public virtual void Dispose() { }
    }
}
