// Stand-in for the CAD host's text style (Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTableRecord : SymbolTableRecord
    {
        public double TextSize { get; set; }
        public double PriorSize { get; set; }
        public double XScale { get; set; } = 1;
        public double ObliquingAngle { get; set; }
        public bool IsVertical { get; set; }
        public bool IsShapeFile { get; set; }
        public byte FlagBits { get; set; }
        public string Font { get; set; }
        public string FileName { get; set; }
        public string BigFontFileName { get; set; }
    }
}
