// Stand-in for the CAD host's architecture layer: the base of its implementation objects, such as
// interferences.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class ImpObject : DBObject
    {
    }
}
