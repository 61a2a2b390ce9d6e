// Stand-in for the civil layer's API exception (Autodesk.Civil.CivilException).
namespace Autodesk.Civil
{
    public class CivilException : System.Exception
    {
    }
}
