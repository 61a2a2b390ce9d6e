// Stand-in for a civil label style (Autodesk.Civil.DatabaseServices.Styles.LabelStyle). Collection
// names the style collection it is listed in (for example StationOffsetLabelStyles).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelStyle : StyleBase
    {
        public string Collection { get; set; }
    }
}
