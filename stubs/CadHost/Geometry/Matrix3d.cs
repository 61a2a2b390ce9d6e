// Stand-in for the CAD host's 4x4 transformation matrix (Autodesk.AutoCAD.Geometry.Matrix3d).
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Matrix3d
    {
        private readonly double[] m;

        public Matrix3d(double[] data)
        {
            m = (double[])data.Clone();
        }

        public double this[int row, int column] => m == null ? (row == column ? 1 : 0) : m[row * 4 + column];

        /// Rotation by angle (radians, right hand) about the axis through center.
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double[] r =
            {
                t * u.X * u.X + c,       t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c,       t * u.Y * u.Z - s * u.X,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c
            };
            var d = new double[16];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    d[i * 4 + j] = r[i * 3 + j];
                d[i * 4 + 3] = (i == 0 ? center.X : i == 1 ? center.Y : center.Z)
                    - (r[i * 3] * center.X + r[i * 3 + 1] * center.Y + r[i * 3 + 2] * center.Z);
            }
            d[15] = 1;
            return new Matrix3d(d);
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var d = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < 4; k++)
                        sum += a[i, k] * b[k, j];
                    d[i * 4 + j] = sum;
                }
            return new Matrix3d(d);
        }
    }
}
