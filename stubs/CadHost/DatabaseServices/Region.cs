// Stand-in for the CAD host's region (Autodesk.AutoCAD.DatabaseServices.Region): here the planar area
// inside its boundary, the closed polygon through Boundary's points.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Region : Entity
    {
        public List<Point3d> Boundary { get; set; } = new List<Point3d>();

        public override Extents3d GeometricExtents => Extents3d.Of(Boundary);
    }
}
