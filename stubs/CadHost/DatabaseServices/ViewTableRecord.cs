// Stand-in for the CAD host's named view (Autodesk.AutoCAD.DatabaseServices.ViewTableRecord): what a
// view shows, by its center and size in drawing units.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewTableRecord : SymbolTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }
}
