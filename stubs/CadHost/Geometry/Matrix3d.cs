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

        public static Matrix3d Identity => new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        public static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }

        public static Matrix3d Scaling(double scale, Point3d center)
        {
            double t = 1 - scale;
            return new Matrix3d(new double[] { scale, 0, 0, center.X * t, 0, scale, 0, center.Y * t, 0, 0, scale, center.Z * t, 0, 0, 0, 1 });
        }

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

        public Matrix3d PreMultiplyBy(Matrix3d left) => left * this;
        public Matrix3d PostMultiplyBy(Matrix3d right) => this * right;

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

        /// The inverse of an affine matrix (rotation, scaling and displacement).
        public Matrix3d Inverse()
        {
            double a = this[0, 0], b = this[0, 1], c = this[0, 2], d = this[1, 0], e = this[1, 1], f = this[1, 2], g = this[2, 0], h = this[2, 1], i = this[2, 2];
            double det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
            double[] r =
            {
                (e * i - f * h) / det, (c * h - b * i) / det, (b * f - c * e) / det,
                (f * g - d * i) / det, (a * i - c * g) / det, (c * d - a * f) / det,
                (d * h - e * g) / det, (b * g - a * h) / det, (a * e - b * d) / det
            };
            var o = new double[16];
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                    o[row * 4 + col] = r[row * 3 + col];
                o[row * 4 + 3] = -(r[row * 3] * this[0, 3] + r[row * 3 + 1] * this[1, 3] + r[row * 3 + 2] * this[2, 3]);
            }
            o[15] = 1;
            return new Matrix3d(o);
        }
    }
}
