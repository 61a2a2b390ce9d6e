// Stand-in for the CAD host's aligned dimension (Autodesk.AutoCAD.DatabaseServices.AlignedDimension).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AlignedDimension : Dimension
    {
    }
}
