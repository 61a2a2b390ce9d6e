// Stand-in for small enumerations of the CAD host's ribbon (Autodesk.Windows).
namespace Autodesk.Windows
{
    public enum RibbonItemSize
    {
        Standard,
        Large
    }
}
