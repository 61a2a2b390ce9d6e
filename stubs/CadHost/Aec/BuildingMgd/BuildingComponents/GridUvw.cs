// Stand-in for the CAD host's architecture layer: a three-dimensional grid, with W parameters for
// its third direction.
using System.Collections.Generic;

namespace Autodesk.Aec.BuildingMgd.BuildingComponents
{
    public class GridUvw : Autodesk.Aec.DatabaseServices.GridUv
    {
        public List<double> WParameters { get; set; } = new List<double>();
    }
}
