// Stand-in for the CAD host's architecture layer: a display configuration, which display set a
// viewport shows.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class DisplayConfiguration : DBObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId DisplaySetId { get; set; }
    }
}
