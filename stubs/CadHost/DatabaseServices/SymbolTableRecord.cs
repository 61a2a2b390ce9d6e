// Stand-in for the CAD host's named table record (Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }
}
