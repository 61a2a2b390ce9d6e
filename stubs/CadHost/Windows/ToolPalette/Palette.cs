// Stand-in for the CAD host's tool palette library (Autodesk.AutoCAD.Windows.ToolPalette). Part 019
// imports the namespace and calls nothing in it.
namespace Autodesk.AutoCAD.Windows.ToolPalette
{
    public class Palette
    {
    }
}
