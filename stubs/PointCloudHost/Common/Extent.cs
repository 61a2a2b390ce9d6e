// Stands in for the point-cloud host's codec API (AmberCore.IsdCodecAPI.Common): a 2D extent.
namespace AmberCore.IsdCodecAPI.Common
{
    public class Extent
    {
        public Extent(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
    }
}
