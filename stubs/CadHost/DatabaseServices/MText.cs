// Stand-in for the CAD host's multiline text (Autodesk.AutoCAD.DatabaseServices.MText). Its style is
// the text style record TextStyleId names, the drawing's Standard style when none.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MText : Entity
    {
        public string Contents { get; set; } = "";
        public Point3d Location { get; set; }
        public double TextHeight { get; set; } = 0.2;
        public double Width { get; set; }
        public double Rotation { get; set; }
        public double LineSpacingFactor { get; set; } = 1.0;
        public LineSpacingStyle LineSpacingStyle { get; set; } = LineSpacingStyle.AtLeast;
        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;
        public FlowDirection FlowDirection { get; set; } = FlowDirection.LeftToRight;
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public ObjectId TextStyleId { get; set; }

        public string TextStyleName => TextStyleId.IsNull ? "Standard" : ((TextStyleTableRecord)TextStyleId.GetObject(OpenMode.ForRead)).Name;

        public override Extents3d GeometricExtents => new Extents3d(Location, Location);
    }
}
