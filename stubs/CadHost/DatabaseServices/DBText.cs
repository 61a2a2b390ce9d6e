// Stand-in for the CAD host's single-line text (Autodesk.AutoCAD.DatabaseServices.DBText).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBText : Entity
    {
        public string TextString { get; set; }
        public Point3d Position { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public AttachmentPoint Justify { get; set; } = AttachmentPoint.BaseLeft;
    }
}
