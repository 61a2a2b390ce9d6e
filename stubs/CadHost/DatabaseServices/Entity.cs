// Stand-in for the CAD host's drawable object (Autodesk.AutoCAD.DatabaseServices.Entity).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public ObjectId BlockId => OwnerId;
    }
}
