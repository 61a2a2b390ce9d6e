// Stand-in for the CAD host's architecture layer: one end of a structural member component: the
// shape it has there (ObjectId.Null: none of its own).
namespace Autodesk.Aec.Structural.DatabaseServices
{
    public class MemberComponentNode
    {
        public MemberComponentNode(Autodesk.AutoCAD.DatabaseServices.ObjectId shapeId)
        {
            ShapeId = shapeId;
        }

        public Autodesk.AutoCAD.DatabaseServices.ObjectId ShapeId { get; private set; }
    }
}
