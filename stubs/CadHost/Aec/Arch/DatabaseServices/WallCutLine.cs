// Stand-in for the CAD host's architecture layer: the roof or floor line of a wall, standard until
// points (offset, height) are added to it for gables and steps.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class WallCutLine
    {
        private readonly List<Point2d> points;

        internal WallCutLine(List<Point2d> points) { this.points = points; }

        public bool IsStandardCutLine => points.Count == 0;
    }
}
