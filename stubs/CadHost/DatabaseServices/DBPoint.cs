// Stand-in for the CAD host's point entity (Autodesk.AutoCAD.DatabaseServices.DBPoint).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBPoint : Entity
    {
        public DBPoint() { }

        public Point3d Position { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public override Extents3d GeometricExtents => new Extents3d(Position, Position);
    }
}
