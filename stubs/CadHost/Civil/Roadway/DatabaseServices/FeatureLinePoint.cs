// Stand-in for the civil layer's feature line point (Autodesk.Civil.Roadway.DatabaseServices.FeatureLinePoint):
// a break point ends a run of the line.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class FeatureLinePoint : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public Point3d XYZ { get; set; }
        public bool IsBreak { get; set; }
    }
}
