// Stand-in for the CAD host's table of that name (Autodesk.AutoCAD.DatabaseServices.TextStyleTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTable : SymbolTable
    {
    }
}
