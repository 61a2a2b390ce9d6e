// Stand-in for the CAD host's viewport table (Autodesk.AutoCAD.DatabaseServices.ViewportTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewportTable : SymbolTable
    {
    }
}
