// Stand-in for the civil layer's pressure fitting (Autodesk.Civil.DatabaseServices.PressureFitting).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class PressureFitting : PressurePart
    {
        public Point3d Position { get; set; }
    }
}
