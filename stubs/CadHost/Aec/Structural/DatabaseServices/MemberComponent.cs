// Stand-in for the CAD host's architecture layer: a component of a structural member style, with
// the shape and the offset at each of its ends.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Structural.DatabaseServices
{
    public class MemberComponent : DBObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId StartShapeId { get; set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId EndShapeId { get; set; }
        public Vector2d StartOffset { get; set; }
        public Vector2d EndOffset { get; set; }

        public MemberComponentNode StartNode
        {
            get { return new MemberComponentNode(StartShapeId); }
        }

        public MemberComponentNode EndNode
        {
            get { return new MemberComponentNode(EndShapeId); }
        }
    }
}
