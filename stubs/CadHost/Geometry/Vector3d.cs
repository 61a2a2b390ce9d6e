// Stands in for the CAD host's geometry vector (Autodesk.AutoCAD.Geometry.Vector3d): only the
// members that the parts call.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector3d
    {
        private readonly double m_x;
        private readonly double m_y;
        private readonly double m_z;

        public Vector3d(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        // True where the length is within the host's default tolerance (1e-10) of zero.
        public bool IsZeroLength()
        {
            return Math.Sqrt(m_x * m_x + m_y * m_y + m_z * m_z) <= 1e-10;
        }
    }
}
