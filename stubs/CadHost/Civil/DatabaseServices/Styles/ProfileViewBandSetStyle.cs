// Stand-in for the civil layer's ProfileViewBandSetStyle (Autodesk.Civil.DatabaseServices.Styles.ProfileViewBandSetStyle): a named style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileViewBandSetStyle : StyleBase
    {
    }
}
