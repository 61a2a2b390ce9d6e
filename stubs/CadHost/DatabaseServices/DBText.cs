// Stand-in for the CAD host's single-line text (Autodesk.AutoCAD.DatabaseServices.DBText). Its
// style is the text style record TextStyleId names, the drawing's Standard style when none.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBText : Entity
    {
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public Point3d AlignmentPoint { get; set; }
        public double Height { get; set; } = 0.2;
        public double WidthFactor { get; set; } = 1.0;
        public double Oblique { get; set; }
        public double Rotation { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public bool IsMirroredInX { get; set; }
        public bool IsMirroredInY { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }
        public ObjectId TextStyleId { get; set; }

        public string TextStyleName => TextStyleId.IsNull ? "Standard" : ((TextStyleTableRecord)TextStyleId.GetObject(OpenMode.ForRead)).Name;

        public override Extents3d GeometricExtents => new Extents3d(Position, Position);
    }
}
