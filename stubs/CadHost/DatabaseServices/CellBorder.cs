// Stand-in for the CAD host's border of a table cell (Autodesk.AutoCAD.DatabaseServices.CellBorder).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellBorder
    {
        public double? Margin { get; set; }
    }
}
