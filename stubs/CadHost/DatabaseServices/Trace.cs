// Stand-in for the CAD host's trace (Autodesk.AutoCAD.DatabaseServices.Trace): a filled shape of
// four corners.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Trace : Entity
    {
        public Point3dCollection Points { get; set; } = new Point3dCollection();

        /// <summary>Corner index, 0 to 3; a corner not given is the origin.</summary>
        public Point3d GetPointAt(short index)
        {
            if (index < 0 || index > 3)
                throw new ArgumentOutOfRangeException("index");
            return index < Points.Count ? Points[index] : Point3d.Origin;
        }
    }
}
