// Stand-in for the CAD host's architecture layer: a nested-grid infill that shows an infill style
// (a door, window or curtain wall style; none makes it a simple panel).
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class NestedGridInfillArch : NestedGridInfillDefinition
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId InfillStyleId { get; set; }
    }
}
