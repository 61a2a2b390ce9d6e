// Stand-in for the CAD host's architecture layer: cells or edges named by their zero-based indices.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class IndexSpecifierExplicit : IndexSpecifier
    {
        public IntegerCollection IndexArray { get; set; } = new IntegerCollection();
    }
}
