// Stand-in for the CAD host's borders of a table cell (Autodesk.AutoCAD.DatabaseServices.CellBorders).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellBorders
    {
        public CellBorder Top { get; } = new CellBorder();
        public CellBorder Bottom { get; } = new CellBorder();
        public CellBorder Left { get; } = new CellBorder();
        public CellBorder Right { get; } = new CellBorder();
    }
}
