// Stand-in for the CAD host's content of a table cell (Autodesk.AutoCAD.DatabaseServices.CellContent).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellContent
    {
        public double Rotation { get; set; }
    }
}
