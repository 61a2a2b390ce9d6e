// Stand-in for the CAD host's 3D vector (Autodesk.AutoCAD.Geometry.Vector3d).
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public bool IsZeroLength() => Length <= Tolerance.Global.EqualVector;

        public Vector3d GetNormal() { double l = Length; return new Vector3d(X / l, Y / l, Z / l); }
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        /// The unsigned angle between the two vectors, 0 to π.
        public double GetAngleTo(Vector3d v) => Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / (Length * v.Length))));
        /// The angle from this vector to v, counter-clockwise about the reference vector, 0 to 2π.
        public double GetAngleTo(Vector3d v, Vector3d referenceVector)
        {
            double a = Math.Atan2(CrossProduct(v).DotProduct(referenceVector.GetNormal()), DotProduct(v));
            return a < 0 ? a + 2 * Math.PI : a;
        }
        /// The angle of the vector projected on the plane, counter-clockwise about its normal from its X direction.
        public double AngleOnPlane(Plane plane)
        {
            Vector3d n = plane.Normal.GetNormal();
            Vector3d u = plane.XDirection, w = n.CrossProduct(u);
            Vector3d p = this - n * DotProduct(n);
            double a = Math.Atan2(p.DotProduct(w), p.DotProduct(u));
            return a < 0 ? a + 2 * Math.PI : a;
        }
        public double[] ToArray() => new[] { X, Y, Z };
        public bool IsParallelTo(Vector3d v) => CrossProduct(v).Length <= Tolerance.Global.EqualVector * Length * v.Length;

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator *(Vector3d a, double s) => new Vector3d(a.X * s, a.Y * s, a.Z * s);
        public static bool operator ==(Vector3d a, Vector3d b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3d v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 961);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }
}
