// Stand-in for the CAD host's dimension style (Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord),
// with the settings a leader reads; the defaults are the host's.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DimStyleTableRecord : SymbolTableRecord
    {
        public int Dimtad { get; set; }
        public double Dimgap { get; set; } = 0.09;
        public double Dimasz { get; set; } = 0.18;
        public Color Dimclre { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    }
}
