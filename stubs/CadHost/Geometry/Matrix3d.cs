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
    }
}
