// Stand-in for the civil layer's ProfileLabelSetStyle (Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle): a named style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileLabelSetStyle : StyleBase
    {
    }
}
