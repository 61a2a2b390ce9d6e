// Stand-in for a civil point style (Autodesk.Civil.DatabaseServices.Styles.PointStyle).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PointStyle : StyleBase
    {
    }
}
