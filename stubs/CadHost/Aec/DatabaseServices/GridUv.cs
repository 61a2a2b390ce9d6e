// Stand-in for the CAD host's architecture layer: a two-dimensional grid, its lines at the U and V
// parameters (so n parameters bound n - 1 bays).
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class GridUv : Geo
    {
        public List<double> UParameters { get; set; } = new List<double>();
        public List<double> VParameters { get; set; } = new List<double>();
    }
}
