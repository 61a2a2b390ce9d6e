// Stand-in for the civil layer's profile style (Autodesk.Civil.DatabaseServices.Styles.ProfileStyle):
// a named style, here with one layer and colour index for every component of the profile.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileStyle : StyleBase
    {
        public string Layer { get; set; } = "0";
        public int ColorIndex { get; set; } = 256;

        public DisplayStyle GetDisplayStyleProfile(ProfileDisplayStyleProfileType type) =>
            new DisplayStyle { Layer = Layer, Color = Color.FromColorIndex(ColorMethod.ByAci, (short)ColorIndex) };
    }
}
