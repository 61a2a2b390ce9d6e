// Stands in for the survey host's geometry types (Trimble.Vce.Geometry) as the drawing importer
// (part 006) uses them: points, vectors and a bounding box.
namespace Trimble.Vce.Geometry
{
    public struct Point3D
    {
        public double X;
        public double Y;
        public double Z;

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>A plan point: it has no height, so Z is NaN.</summary>
        public Point3D(double x, double y) : this(x, y, double.NaN)
        {
        }
    }

    public struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>A point of the host's plane geometry; the importer names it but reads no member of it.</summary>
    public struct Point
    {
    }

    /// <summary>An axis-aligned box, kept with its corners sorted per axis.</summary>
    public class Limits3D
    {
        public Point3D Min;
        public Point3D Max;

        public Limits3D(ref Point3D a, ref Point3D b)
        {
            Min = new Point3D(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), System.Math.Min(a.Z, b.Z));
            Max = new Point3D(System.Math.Max(a.X, b.X), System.Math.Max(a.Y, b.Y), System.Math.Max(a.Z, b.Z));
        }
    }
}
