// Stand-in for the civil layer's ProfileStyle (Autodesk.Civil.DatabaseServices.Styles.ProfileStyle): a named style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileStyle : StyleBase
    {
    }
}
