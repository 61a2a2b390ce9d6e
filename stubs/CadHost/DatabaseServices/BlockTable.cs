// Stand-in for the CAD host's block table (Autodesk.AutoCAD.DatabaseServices.BlockTable).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTable : SymbolTable
    {
    }
}
