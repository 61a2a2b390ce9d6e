// Stand-in for the CAD host's construction line (Autodesk.AutoCAD.DatabaseServices.Xline): through
// BasePoint without end both ways along UnitDir.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Xline : Curve
    {
        public Point3d BasePoint { get; set; }
        public Vector3d UnitDir { get; set; } = Vector3d.XAxis;

        protected override IList<Point3d> Vertices => new[] { BasePoint - UnitDir, BasePoint + UnitDir };
    }
}
