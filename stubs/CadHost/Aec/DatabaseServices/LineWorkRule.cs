// Stand-in for the CAD host's architecture layer: a line-work rule of a 2D section/elevation style:
// the component it draws, the contexts it applies in (FilterFlags bits), its color and description.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class LineWorkRule : DBObject
    {
        public short ComponentId { get; set; }
        public int FilterFlags { get; set; }
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        public short ColorIndex
        {
            get { return Color.ColorIndex; }
            set { Color = Color.FromColorIndex(ColorMethod.ByAci, value); }
        }
        public string Description { get; set; }
    }
}
