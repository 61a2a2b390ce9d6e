// Stand-in for small enumerations of the civil layer's style API (Autodesk.Civil.DatabaseServices.Styles).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProfileDisplayStyleProfileType
    {
        Proposed = 4
    }
}
