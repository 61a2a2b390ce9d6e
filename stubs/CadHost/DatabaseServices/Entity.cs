// Stand-in for the CAD host's drawable object (Autodesk.AutoCAD.DatabaseServices.Entity).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public ObjectId BlockId => OwnerId;

        /// Whether the entity lies in one plane: true for the stand-in's 2D entities, false for 3D
        /// ones.
        public virtual bool IsPlanar => true;
    }
}
