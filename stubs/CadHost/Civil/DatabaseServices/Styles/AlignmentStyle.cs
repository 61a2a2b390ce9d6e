// Stand-in for the civil layer's AlignmentStyle (Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle): a named style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentStyle : StyleBase
    {
    }
}
