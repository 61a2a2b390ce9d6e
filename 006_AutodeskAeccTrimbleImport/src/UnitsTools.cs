using System;
using Trimble.Vce.Interfaces.Units;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Trimble.Vce.Core.Components;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// Holds the drawing unit setting for the whole import and converts lengths and points to
    /// meters. The state is static, so every translator shares one unit setting.
    /// </summary>
    public static class UnitsTools
    {
        /// <summary>
        /// Sets meters before any conversion runs, so the factor is ready without a caller setting
        /// units first.
        /// </summary>
        static UnitsTools()
        {
            // Default to meters
            DrawingUnits = LinearType.Meter;
        }

        #region Private members
        private static LinearType m_DrawingUnits;
        private static double m_ToMetersFactor;
        #endregion

        #region Public accessors
        public static LinearType DrawingUnits
        {
            get { return m_DrawingUnits; }
            set
            {
                // The factor is recomputed only when the unit actually changes. Setting the same
                // unit again does nothing.
                if (m_DrawingUnits != value)
                {
                    m_DrawingUnits = value;
                    // The factor is always kept in step with the unit. An unsupported unit throws
                    // here, and the stored unit has already been updated by then.
                    m_ToMetersFactor = calculateToMetersFactor(m_DrawingUnits);
                }
            }
        }
        #endregion

        #region Public tools
        /// <summary>
        /// Multiplies by the cached factor. For example, 100 international feet times 0.3048 gives
        /// 30.48 meters.
        /// </summary>
        public static double ToNormalizedUnit(double dwgUnitsValue)
        {
            return dwgUnitsValue * m_ToMetersFactor;
        }
        /// <summary>
        /// Transform a provided Point2D from current Drawing units to normalized units (meters)
        /// </summary>
        /// <param name="dwgUnitsPoint">Point to transform from current units</param>
        /// <returns>Point converted to normalized units (meters)</returns>
        public static Point2d ToNormalizedUnit(Point2d dwgUnitsPoint)
        {
            double x = ToNormalizedUnit(dwgUnitsPoint.X);
            double y = ToNormalizedUnit(dwgUnitsPoint.Y);

            return new Point2d(x, y);
        }
        /// <summary>
        /// Transform a provided Point3D from current Drawing units to normalized units (meters)
        /// </summary>
        /// <param name="dwgUnitsPoint">Point to transform from current units</param>
        /// <returns>Point converted to normalized units (meters)</returns>
        public static Point3d ToNormalizedUnit(Point3d dwgUnitsPoint)
        {
            double x = ToNormalizedUnit(dwgUnitsPoint.X);
            double y = ToNormalizedUnit(dwgUnitsPoint.Y);
            double z = ToNormalizedUnit(dwgUnitsPoint.Z);

            return new Point3d(x, y, z);
        }
        /// <summary>
        /// Transform a provided Arc from current Drawing units to normalized units (meters)
        /// </summary>
        /// <param name="dwgUnitsArc">Arc to transform from current units</param>
        /// <returns>Arc converted to normalized units (meters)</returns>
        public static Autodesk.AutoCAD.DatabaseServices.Arc ToNormalizedUnit(
            Autodesk.AutoCAD.DatabaseServices.Arc dwgUnitsArc)
        {
            // Only the center and radius are lengths and get scaled. Angles are in radians and
            // need no unit conversion.
            Point3d center = ToNormalizedUnit(dwgUnitsArc.Center);
            double radius = ToNormalizedUnit(dwgUnitsArc.Radius);
            double startAngle = dwgUnitsArc.StartAngle;
            double endAngle = dwgUnitsArc.EndAngle;
            Autodesk.AutoCAD.DatabaseServices.Arc arc =
                new Autodesk.AutoCAD.DatabaseServices.Arc(center, radius, startAngle, endAngle);

            // The new arc is built in meters, and its normal is then copied so the arc stays in
            // the same plane as the source.
            arc.Normal = dwgUnitsArc.Normal;
            return arc;
        }
        /// <summary>
        /// Transform a provided Line from current Drawing units to normalized units (meters)
        /// </summary>
        /// <param name="dwgUnitsLine">Line to transform from current units</param>
        /// <returns>Line converted to normalized units (meters)</returns>
        public static Autodesk.AutoCAD.DatabaseServices.Line ToNormalizedUnit(
            Autodesk.AutoCAD.DatabaseServices.Line dwgUnitsLine)
        {
            Point3d startPoint = ToNormalizedUnit(dwgUnitsLine.StartPoint);
            Point3d endPoint = ToNormalizedUnit(dwgUnitsLine.EndPoint);
            Autodesk.AutoCAD.DatabaseServices.Line line =
                new Autodesk.AutoCAD.DatabaseServices.Line(startPoint, endPoint);

            // Copying the normal keeps the line's extrusion direction the same as the source line.
            line.Normal = dwgUnitsLine.Normal;
            return line;
        }
        /// <summary>
        /// Transform a provided Face from current Drawing units to normalized units (meters)
        /// </summary>
        /// <param name="dwgUnitsFace">Face to transform from current units</param>
        /// <returns>Face converted to normalized units (meters)</returns>
        public static Autodesk.AutoCAD.DatabaseServices.Face ToNormalizedUnit(
            Autodesk.AutoCAD.DatabaseServices.Face dwgUnitsFace)
        {
            // A new face is created and all four vertices are scaled. A triangular face repeats a
            // vertex, so it converts the same way.
            Autodesk.AutoCAD.DatabaseServices.Face face = new Autodesk.AutoCAD.DatabaseServices.Face();

            // A face always has exactly four vertex slots, numbered 0 to 3.
            for (short cnt = 0; cnt < 4; cnt++)
            {
                Point3d currentPoint = dwgUnitsFace.GetVertexAt(cnt);
                Point3d convertedPoint = ToNormalizedUnit(currentPoint);
                face.SetVertexAt(cnt, convertedPoint);
            }

            return face;
        }
        /// <summary>
        /// Convert the passed in value if the drawing units are in inches or feet
        /// </summary>
        /// <param name="d">Passed value (<b>double</b>)</param>
        /// <returns>value in millimeters</returns>
        public static double Inch2Millimeter(double d)
        {
            // For units other than inch or foot, the value is returned unchanged.
            double dRet = d;
            if ((DrawingUnits == LinearType.InternationalInch) ||
                (DrawingUnits == LinearType.InternationalFoot) ||
                (DrawingUnits == LinearType.USFoot))
            {
                // 25.4 millimeters per inch. For example, 2 gives 50.8.
                dRet = d * 25.4;
            }
            return dRet;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns how many meters one drawing unit is worth. Any unit not listed throws an
        /// ArgumentException.
        /// </summary>
        private static double calculateToMetersFactor(LinearType newUnits)
        {
            double dRetVal;
            switch (newUnits)
            {
                case LinearType.Meter:
                    dRetVal = 1.0d;
                    break;
                case LinearType.Millimeter:
                    dRetVal = 0.001d;
                    break;
                case LinearType.InternationalInch:
                    dRetVal = 0.0254d;
                    break;
                case LinearType.InternationalFoot:
                    dRetVal = 0.3048d;
                    break;
                case LinearType.USFoot:
                    // The US survey foot is 1200/3937 meters, which is slightly longer than the
                    // international foot's 0.3048.
                    dRetVal = 0.30480060960121924d;
                    break;
                case LinearType.Centimeter:
                    dRetVal = 0.01d;
                    break;
                default:
                    throw new ArgumentException("Invalid argument value.", "newUnits");
            }
            return dRetVal;
        }
        #endregion
    }
}
