// Stand-in for the civil layer's graph part of a profile view style
// (Autodesk.Civil.DatabaseServices.Styles.GraphStyle).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public sealed class GraphStyle
    {
        private readonly ProfileViewStyle style;

        internal GraphStyle(ProfileViewStyle style) { this.style = style; }

        public double VerticalExaggeration => style.VerticalExaggeration;
        public double VerticalScale => style.VerticalScale;
    }
}
