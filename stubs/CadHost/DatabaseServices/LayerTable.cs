// Stand-in for the CAD host's layer table (Autodesk.AutoCAD.DatabaseServices.LayerTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayerTable : SymbolTable
    {
    }
}
