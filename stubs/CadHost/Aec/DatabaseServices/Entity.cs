// Stand-in for the CAD host's architecture layer: its entities, with their style.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public ObjectId StyleId { get; set; }
    }
}
