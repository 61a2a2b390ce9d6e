// Stand-in for the CAD host's color (Autodesk.AutoCAD.Colors.Color): by layer, by block or one of the
// indexed colors, named as the host shows them (the seven standard colors by name, others by number).
using System.Globalization;

namespace Autodesk.AutoCAD.Colors
{
    public sealed class Color
    {
        private static readonly string[] StandardNames = { "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        private Color(ColorMethod method, short index)
        {
            ColorMethod = method;
            ColorIndex = index;
        }

        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }

        /// <summary>Index 256 is by layer and 0 by block, whatever the method says.</summary>
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorIndex == 256)
                colorMethod = ColorMethod.ByLayer;
            else if (colorIndex == 0)
                colorMethod = ColorMethod.ByBlock;
            return new Color(colorMethod, colorIndex);
        }

        public string ColorNameForDisplay
        {
            get
            {
                if (ColorMethod == ColorMethod.ByLayer)
                    return "ByLayer";
                if (ColorMethod == ColorMethod.ByBlock)
                    return "ByBlock";
                if (ColorIndex >= 1 && ColorIndex <= StandardNames.Length)
                    return StandardNames[ColorIndex - 1];
                return ColorIndex.ToString(CultureInfo.InvariantCulture);
            }
        }

        public override bool Equals(object obj) => obj is Color c && c.ColorMethod == ColorMethod && c.ColorIndex == ColorIndex;
        public override int GetHashCode() => ColorIndex;
        public override string ToString() => ColorNameForDisplay;
    }
}
