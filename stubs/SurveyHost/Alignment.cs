// Stands in for the survey host's road-alignment types (Trimble.Vce.Alignment) as the drawing
// importer (part 006) builds them: a profile view with one horizontal alignment, built element by
// element from a start location, and its vertical alignments.
using System;
using System.Collections.Generic;
using System.Drawing;
using Trimble.Vce.Alignment.Parameters;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Geometry;

namespace Trimble.Vce.Alignment.Parameters
{
    public enum Direction
    {
        Left,
        Right
    }

    public class Distance
    {
        public Distance(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }

    /// <summary>A direction in the plane, kept as a counter-clockwise angle from east.</summary>
    public class Bearing
    {
        public Bearing(double cartesianAngle)
        {
            CartesianAngle = cartesianAngle;
        }

        public double CartesianAngle { get; private set; }

        /// <summary>From an angle measured clockwise from north.</summary>
        public static Bearing FromNorthAzimuth(double azimuth)
        {
            return new Bearing(Math.PI / 2.0 - azimuth);
        }
    }

    public class ArcRadius
    {
        private readonly double m_Value;

        public ArcRadius(double value)
        {
            m_Value = value;
        }

        public static explicit operator double(ArcRadius radius)
        {
            return radius.m_Value;
        }
    }

    public class ArcDelta
    {
        public ArcDelta(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}

namespace Trimble.Vce.Alignment
{
    public enum AlignmentGeometryType
    {
        Chord
    }

    /// <summary>One element of a horizontal alignment, with the points it runs between.</summary>
    public class HorizontalElement
    {
        public string Kind;
        public Point3D Start;
        public Point3D End;
        public double Length;
        public double Radius;
        public Direction Turn;
    }

    /// <summary>
    /// A horizontal alignment built by appending elements: each starts where the last one ended,
    /// the first at ReferenceLocation.
    /// </summary>
    public class HorizontalAlignment : ProjectMember
    {
        private readonly List<HorizontalElement> m_Elements = new List<HorizontalElement>();

        public AlignmentGeometryType GeometryType { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
        public uint Layer { get; set; }
        public Point3D ReferenceLocation { get; set; }
        public double ReferenceStation { get; set; }

        public List<HorizontalElement> Elements
        {
            get { return m_Elements; }
        }

        public double Length
        {
            get
            {
                double length = 0;
                foreach (HorizontalElement e in m_Elements)
                    length += e.Length;
                return length;
            }
        }

        public void AppendLine(Bearing direction, Distance distance)
        {
            Point3D start = currentEnd();
            double a = direction.CartesianAngle;
            append("Line", start, new Point3D(start.X + distance.Value * Math.Cos(a), start.Y + distance.Value * Math.Sin(a)), distance.Value, 0, Direction.Left);
        }

        /// <summary>An arc that leaves in the given tangent direction and turns through delta.</summary>
        public void AppendArc(Bearing startDirection, ArcRadius radius, ArcDelta delta, Direction direction)
        {
            Point3D start = currentEnd();
            double r = (double)radius;
            double sign = direction == Direction.Right ? -1.0 : 1.0;
            double chordAngle = startDirection.CartesianAngle + sign * delta.Value / 2.0;
            double chord = 2.0 * r * Math.Sin(delta.Value / 2.0);
            append("Arc", start, new Point3D(start.X + chord * Math.Cos(chordAngle), start.Y + chord * Math.Sin(chordAngle)), r * delta.Value, r, direction);
        }

        /// <summary>A spiral whose curvature runs linearly from 1/radiusIn to 1/radiusOut; a radius of 0 or infinity is straight.</summary>
        public void AppendSpiral(Bearing startDirection, Distance length, ArcRadius radiusIn, ArcRadius radiusOut, Direction direction)
        {
            Point3D start = currentEnd();
            double sign = direction == Direction.Right ? -1.0 : 1.0;
            double k0 = curvature((double)radiusIn), k1 = curvature((double)radiusOut);
            const int steps = 200;
            double ds = length.Value / steps, x = start.X, y = start.Y;
            for (int i = 0; i < steps; i++)
            {
                double s = (i + 0.5) * ds;
                double angle = startDirection.CartesianAngle + sign * (k0 * s + (k1 - k0) * s * s / (2.0 * length.Value));
                x += ds * Math.Cos(angle);
                y += ds * Math.Sin(angle);
            }
            append("Spiral", start, new Point3D(x, y), length.Value, (double)radiusOut, direction);
        }

        private static double curvature(double radius)
        {
            return radius == 0 || double.IsInfinity(radius) ? 0 : 1.0 / radius;
        }

        private Point3D currentEnd()
        {
            return m_Elements.Count == 0 ? ReferenceLocation : m_Elements[m_Elements.Count - 1].End;
        }

        private void append(string kind, Point3D start, Point3D end, double length, double radius, Direction turn)
        {
            m_Elements.Add(new HorizontalElement { Kind = kind, Start = start, End = end, Length = length, Radius = radius, Turn = turn });
        }
    }

    /// <summary>A vertical intersection point, with the length of its curve (two lengths if asymmetric).</summary>
    public class VerticalIntersection
    {
        public double Station;
        public double Elevation;
        public double CurveLength1;
        public double CurveLength2;
    }

    /// <summary>A vertical alignment: a start point and then intersection points by station.</summary>
    public class VerticalAlignment : ProjectMember
    {
        private readonly List<VerticalIntersection> m_Intersections = new List<VerticalIntersection>();

        public string Name { get; set; }
        public double BeginningStation { get; set; }
        public double BeginningElevation { get; set; }
        public uint Layer { get; set; }
        public Color Color { get; set; }

        public List<VerticalIntersection> Intersections
        {
            get { return m_Intersections; }
        }

        public void AppendVPI(double station, double elevation)
        {
            AppendPIVC(station, elevation, 0, 0);
        }

        public void AppendPIVC(double station, double elevation, double length)
        {
            AppendPIVC(station, elevation, length / 2.0, length / 2.0);
        }

        public void AppendPIVC(double station, double elevation, double length1, double length2)
        {
            m_Intersections.Add(new VerticalIntersection { Station = station, Elevation = elevation, CurveLength1 = length1, CurveLength2 = length2 });
        }
    }

    /// <summary>A profile view: one horizontal alignment and the vertical alignments added to it.</summary>
    public class ProfileView : MemberContainer
    {
        public HorizontalAlignment HorizontalAlignment { get; private set; }

        protected internal override void OnAdded()
        {
            HorizontalAlignment = (HorizontalAlignment)Add(typeof(HorizontalAlignment));
        }
    }
}
