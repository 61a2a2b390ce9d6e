// Stands in for the point-cloud host's codec API (AmberCore.IsdCodecAPI.Common): one point with
// its intensity and colour.
namespace AmberCore.IsdCodecAPI.Common
{
    public class Point
    {
        public Point()
        {
        }

        public Point(double x, double y, double z, float intensity, byte r, byte g, byte b)
        {
            X = x;
            Y = y;
            Z = z;
            Intensity = intensity;
            R = r;
            G = g;
            B = b;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public float Intensity { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }
}
