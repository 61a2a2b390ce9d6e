// Stand-in for the CAD host's ray (Autodesk.AutoCAD.DatabaseServices.Ray): from BasePoint without
// end along UnitDir.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Ray : Curve
    {
        public Point3d BasePoint { get; set; }
        public Vector3d UnitDir { get; set; } = Vector3d.XAxis;

        protected override IList<Point3d> Vertices => new[] { BasePoint, BasePoint + UnitDir };
    }
}
