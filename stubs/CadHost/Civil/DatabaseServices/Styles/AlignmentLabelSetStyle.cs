// Stand-in for the civil layer's AlignmentLabelSetStyle (Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle): a named style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentLabelSetStyle : StyleBase
    {
    }
}
