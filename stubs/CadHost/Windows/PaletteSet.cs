// Stand-in for the CAD host's palette window (Autodesk.AutoCAD.Windows.PaletteSet), the base of its
// ribbon palette.
namespace Autodesk.AutoCAD.Windows
{
    public class PaletteSet
    {
    }
}
