using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.Structural.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// The shape at one end of a member component and its offset there. An end without a shape of
    /// its own takes the start's shape, given as startShapeId.
    /// </summary>
    public class MemberComponentShape
    {
        protected string m_shapeName;
        protected Vector2d m_offset;

        public MemberComponentShape() { }

        public MemberComponentShape(MemberComponentNode node, Vector2d offset)
            : this(node, offset, Autodesk.AutoCAD.DatabaseServices.ObjectId.Null) { }

        public MemberComponentShape(MemberComponentNode node, Vector2d offset, Autodesk.AutoCAD.DatabaseServices.ObjectId startShapeId)
        {
            Autodesk.AutoCAD.DatabaseServices.ObjectId shapeId = node.ShapeId.IsNull ? startShapeId : node.ShapeId;
            // A shape that can't be read leaves the name null.
            m_shapeName = PropertyUtilities.getStyleName(shapeId);
            m_offset = offset;
        }

        public string ShapeName { get { return m_shapeName; } }
        public Vector2d Offset { get { return m_offset; } }
    }
}
