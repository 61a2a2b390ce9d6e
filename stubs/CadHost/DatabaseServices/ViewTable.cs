// Stand-in for the CAD host's view table (Autodesk.AutoCAD.DatabaseServices.ViewTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewTable : SymbolTable
    {
    }
}
