// Stand-in for the civil layer's survey point (Autodesk.Civil.DatabaseServices.PointEntity): a
// numbered point, named or not.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class PointEntity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public Point3d Location { get; set; }
        public uint PointNumber { get; set; }
        public string PointName { get; set; } = "";

        public bool IsNamed => !string.IsNullOrEmpty(PointName);

        public override Autodesk.AutoCAD.DatabaseServices.Extents3d GeometricExtents => new Autodesk.AutoCAD.DatabaseServices.Extents3d(Location, Location);
    }
}
