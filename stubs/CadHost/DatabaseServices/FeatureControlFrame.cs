// Stand-in for the CAD host's geometric tolerance frame (Autodesk.AutoCAD.DatabaseServices.FeatureControlFrame).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class FeatureControlFrame : Entity
    {
        public string Text { get; set; }
        public Point3d Location { get; set; }
    }
}
