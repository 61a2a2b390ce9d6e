// Stand-in for the CAD host's colour (Autodesk.AutoCAD.Colors.Color): by layer, by block, a colour
// index (ACI) or a true colour.
namespace Autodesk.AutoCAD.Colors
{
    public sealed class Color
    {
        private Color(ColorMethod method, short index, byte red, byte green, byte blue)
        {
            ColorMethod = method;
            ColorIndex = index;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public ColorMethod ColorMethod { get; }

        /// The colour index: 0 by block, 256 by layer, 1 to 255 an indexed colour.
        public short ColorIndex { get; }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }

        /// Index 0 gives a by-block colour and 256 a by-layer one, whatever the method asked.
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorIndex == 0)
                colorMethod = ColorMethod.ByBlock;
            else if (colorIndex == 256)
                colorMethod = ColorMethod.ByLayer;
            return new Color(colorMethod, colorIndex, 0, 0, 0);
        }

        /// The name the host shows: ByLayer, ByBlock, the standard colors 1 to 7 by name, others by
        /// index, a true color as red,green,blue.
        public string ColorNameForDisplay
        {
            get
            {
                string[] standard = { "red", "yellow", "green", "cyan", "blue", "magenta", "white" };
                if (ColorMethod == ColorMethod.ByLayer || ColorMethod == ColorMethod.ByBlock)
                    return ColorMethod.ToString();
                if (ColorMethod == ColorMethod.ByColor)
                    return Red + "," + Green + "," + Blue;
                return ColorIndex >= 1 && ColorIndex <= standard.Length ? standard[ColorIndex - 1] : ColorIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public override string ToString() =>
            ColorMethod == ColorMethod.ByColor ? Red + "," + Green + "," + Blue : ColorMethod + (ColorMethod == ColorMethod.ByAci ? " " + ColorIndex : "");
    }
}
