// Stand-in for the CAD host's table cell (Autodesk.AutoCAD.DatabaseServices.Cell).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Cell
    {
        public string TextString { get; set; }
        public CellContentsCollection Contents { get; } = new CellContentsCollection();
        public double? TextHeight { get; set; }
        public CellBorders Borders { get; } = new CellBorders();
        public ObjectId? TextStyleId { get; set; }
        public ObjectId DataLink { get; set; }
    }
}
