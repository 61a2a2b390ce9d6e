// Stand-in for the CAD host's plane (Autodesk.AutoCAD.Geometry.Plane): a point and a normal.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public class Plane
    {
        public Plane(Point3d origin, Vector3d normal)
        {
            PointOnPlane = origin;
            Normal = normal.GetNormal();
        }

        public Point3d PointOnPlane { get; }
        public Vector3d Normal { get; }

        /// The plane's own X direction: world X projected on the plane, or world Y where X is its normal.
        public Vector3d XDirection
        {
            get
            {
                Vector3d x = Vector3d.XAxis - Normal * Normal.DotProduct(Vector3d.XAxis);
                return x.Length > 1e-9 ? x.GetNormal() : Vector3d.YAxis;
            }
        }

        public bool IsEqualTo(Plane plane)
        {
            return Normal.IsParallelTo(plane.Normal)
                && Math.Abs(Normal.DotProduct(plane.PointOnPlane - PointOnPlane)) <= Tolerance.Global.EqualPoint;
        }
    }
}
