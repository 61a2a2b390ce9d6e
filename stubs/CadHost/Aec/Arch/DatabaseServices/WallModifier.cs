// Stand-in for the CAD host's architecture layer: a wall modifier, placed along its wall from a
// point measured to XMeasureTo, between a start and an end elevation given as formulas.
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Arch.DatabaseServices
{
    public class WallModifier : Autodesk.Aec.DatabaseServices.Entity
    {
        public CurveXMeasureToType XMeasureTo { get; set; }
        public string StartElevationFormula { get; set; }
        public string EndElevationFormula { get; set; }

        public CurveXPosition XPosition
        {
            get { return new CurveXPosition(XMeasureTo); }
        }

        public ElevationFormula StartElevation
        {
            get { return new ElevationFormula(StartElevationFormula); }
        }

        public ElevationFormula EndElevation
        {
            get { return new ElevationFormula(EndElevationFormula); }
        }
    }
}
