// Stand-in for the CAD host's bounding box (Autodesk.AutoCAD.DatabaseServices.Extents3d).
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Unlike the host's struct, this one has no AddPoint, AddExtents or TransformBy, so a box
    /// can't be grown or moved once made.
    /// </summary>
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        /// The box of the given points; no points give none.
        internal static Extents3d Of(System.Collections.Generic.IEnumerable<Point3d> points)
        {
            bool any = false;
            double x0 = 0, y0 = 0, z0 = 0, x1 = 0, y1 = 0, z1 = 0;
            foreach (Point3d p in points)
            {
                x0 = any ? Math.Min(x0, p.X) : p.X; y0 = any ? Math.Min(y0, p.Y) : p.Y; z0 = any ? Math.Min(z0, p.Z) : p.Z;
                x1 = any ? Math.Max(x1, p.X) : p.X; y1 = any ? Math.Max(y1, p.Y) : p.Y; z1 = any ? Math.Max(z1, p.Z) : p.Z;
                any = true;
            }
            if (!any)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidExtents);
            return new Extents3d(new Point3d(x0, y0, z0), new Point3d(x1, y1, z1));
        }
    }
}
