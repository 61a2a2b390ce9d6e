// Stand-in for the CAD host's table of that name (Autodesk.AutoCAD.DatabaseServices.DimStyleTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DimStyleTable : SymbolTable
    {
    }
}
