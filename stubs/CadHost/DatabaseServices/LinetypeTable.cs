// Stand-in for the CAD host's table of that name (Autodesk.AutoCAD.DatabaseServices.LinetypeTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LinetypeTable : SymbolTable
    {
    }
}
