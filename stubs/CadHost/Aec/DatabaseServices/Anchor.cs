// Stand-in for the CAD host's architecture layer: an anchor that ties an entity to another object.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class Anchor : DBObject
    {
    }
}
