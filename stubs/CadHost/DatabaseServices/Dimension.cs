// Stand-in for the CAD host's dimension (Autodesk.AutoCAD.DatabaseServices.Dimension): its overall
// scale and the position and rotation of its text.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Dimension : Entity
    {
        public double Dimscale { get; set; } = 1;
        public Point3d TextPosition { get; set; }
        public double TextRotation { get; set; }
    }
}
