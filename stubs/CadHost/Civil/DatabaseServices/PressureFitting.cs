// Stand-in for the civil layer's pressure fitting (Autodesk.Civil.DatabaseServices.PressureFitting).
namespace Autodesk.Civil.DatabaseServices
{
    public class PressureFitting : PressurePart
    {
    }
}
