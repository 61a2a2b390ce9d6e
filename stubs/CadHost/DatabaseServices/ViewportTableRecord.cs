// Stand-in for the CAD host's model-space viewport (Autodesk.AutoCAD.DatabaseServices.ViewportTableRecord);
// the current one is named *Active.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewportTableRecord : SymbolTableRecord
    {
    }
}
