// Stand-in for the CAD host's named view (Autodesk.AutoCAD.DatabaseServices.ViewTableRecord).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewTableRecord : SymbolTableRecord
    {
    }
}
