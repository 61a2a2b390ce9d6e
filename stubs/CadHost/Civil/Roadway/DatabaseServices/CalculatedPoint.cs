// Stand-in for the civil layer's calculated point (Autodesk.Civil.Roadway.DatabaseServices.CalculatedPoint),
// as station, offset and elevation along its baseline.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class CalculatedPoint : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public Point3d StationOffsetElevationToBaseline { get; set; }
    }
}
