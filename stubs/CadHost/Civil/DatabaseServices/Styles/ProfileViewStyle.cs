// Stand-in for the civil layer's profile view style (Autodesk.Civil.DatabaseServices.Styles.ProfileViewStyle):
// a named style with the scales of its graph.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileViewStyle : StyleBase
    {
        public double VerticalExaggeration { get; set; } = 1;
        public double VerticalScale { get; set; } = 1;

        public GraphStyle GraphStyle => new GraphStyle(this);
    }
}
