// Stand-in for the CAD host's text style (Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TextStyleTableRecord : SymbolTableRecord
    {
    }
}
