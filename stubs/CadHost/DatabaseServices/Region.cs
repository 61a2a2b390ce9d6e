// Stand-in for the CAD host's region (Autodesk.AutoCAD.DatabaseServices.Region): here the planar area
// inside its boundary, the closed polygon through Boundary's points.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Region : Entity
    {
        public Point3dCollection Boundary { get; set; } = new Point3dCollection();

        public Extents3d GeometricExtents
        {
            get
            {
                if (Boundary.Count == 0)
                    throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "empty region");
                double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
                double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
                foreach (Point3d p in Boundary)
                {
                    minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y); minZ = Math.Min(minZ, p.Z);
                    maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y); maxZ = Math.Max(maxZ, p.Z);
                }
                return new Extents3d(new Point3d(minX, minY, minZ), new Point3d(maxX, maxY, maxZ));
            }
        }
    }
}
