// Stand-in for the CAD host's boundary-representation library (Autodesk.AutoCAD.BoundaryRepresentation).
// Part 018 imports the namespace and calls nothing in it.
namespace Autodesk.AutoCAD.BoundaryRepresentation
{
    public class Brep
    {
    }
}
