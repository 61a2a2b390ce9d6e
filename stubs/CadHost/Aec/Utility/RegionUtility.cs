// Stand-in for the CAD host's architecture layer: utilities for regions.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Utility
{
    public static class RegionUtility
    {
        /// <summary>The region's origin: the first point of its boundary; false for a region without one.</summary>
        public static bool GetOrigin(Region region, out Point3d origin)
        {
            origin = Point3d.Origin;
            if (region.Boundary.Count == 0)
                return false;
            origin = region.Boundary[0];
            return true;
        }
    }
}
