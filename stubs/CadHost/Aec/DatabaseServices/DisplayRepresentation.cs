// Stand-in for the CAD host's architecture layer: a display representation, one way of drawing a
// kind of object (its runtime class names which).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplayRepresentation : DBObject
    {
    }
}
