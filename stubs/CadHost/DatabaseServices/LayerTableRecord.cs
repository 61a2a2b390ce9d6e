// Stand-in for the CAD host's layer (Autodesk.AutoCAD.DatabaseServices.LayerTableRecord).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayerTableRecord : SymbolTableRecord
    {
        public bool IsFrozen { get; set; }
        public bool IsOff { get; set; }
        public bool IsLocked { get; set; }
    }
}
