// Stand-in for the civil layer's label style (Autodesk.Civil.DatabaseServices.Styles.LabelStyle): a
// named style, filed under the collection whose path Collection names.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelStyle : StyleBase
    {
        public string Collection { get; set; }
    }
}
