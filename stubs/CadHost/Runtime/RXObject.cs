// Stand-in for the CAD host's runtime object base (Autodesk.AutoCAD.Runtime.RXObject), as far as its
// class lookup goes.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract class RXObject
    {
        public static RXClass GetClass(Type type) => new RXClass(type);
    }
}
