// Stand-in for the CAD host's architecture layer: a wall, with the points added to its roof and floor
// lines (RoofLinePoints, FloorLinePoints).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class Wall : Autodesk.Aec.DatabaseServices.Entity
    {
        public List<Point2d> RoofLinePoints { get; set; } = new List<Point2d>();
        public List<Point2d> FloorLinePoints { get; set; } = new List<Point2d>();

        public WallCutLine RoofLine => new WallCutLine(RoofLinePoints);
        public WallCutLine FloorLine => new WallCutLine(FloorLinePoints);
    }
}
