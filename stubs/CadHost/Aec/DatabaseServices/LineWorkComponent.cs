// Stand-in for the CAD host's architecture layer: a named line-work component of a 2D
// section/elevation style (ids above 13; 1 to 13 are the standard ones).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class LineWorkComponent : DBObject
    {
        public short Id { get; set; }
        public string Name { get; set; }
    }
}
