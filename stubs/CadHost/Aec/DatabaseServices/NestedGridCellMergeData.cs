// Stand-in for the CAD host's architecture layer: a merge of two cells of a nested grid (of a curtain
// wall or window assembly style), each cell named by its path of zero-based indices through the
// nested grids.
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public class NestedGridCellMergeData : DBObject
    {
        public List<int> PrimaryPath { get; set; } = new List<int>();
        public List<int> SecondaryPath { get; set; } = new List<int>();
    }
}
