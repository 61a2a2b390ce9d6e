// Stand-in for a civil alignment (Autodesk.Civil.DatabaseServices.Alignment): here the polyline
// through its Points.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class Alignment : Curve
    {
        public string Name { get; set; }
        public List<Point3d> Points { get; set; } = new List<Point3d>();

        protected override IList<Point3d> Vertices => Points;
    }
}
