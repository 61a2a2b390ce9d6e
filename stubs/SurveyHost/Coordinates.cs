// Stands in for the survey host's coordinate types (Trimble.Vce.Coordinates) as the drawing importer
// (part 006) calls them: imported coordinates and project points.
using System.Collections.Generic;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.Client;

namespace Trimble.Vce.Coordinates
{
    public enum CoordSystem
    {
        cMapgrid3
    }

    public enum CoordQuality
    {
        cFixCode
    }

    public enum CoordComponentType
    {
        cWGS84Height
    }

    public enum EnabledStatus
    {
        cCoordNormal
    }

    /// <summary>
    /// A coordinate read from a foreign file: north and east, a height, or both. A missing
    /// component is NaN.
    /// </summary>
    public class Imported
    {
        public CoordSystem System { get; private set; }
        public double North { get; private set; }
        public double East { get; private set; }
        public double Height { get; private set; }
        public CoordQuality Quality { get; private set; }
        public EnabledStatus Status { get; private set; }

        public Imported(CoordSystem system, double north, double east, CoordQuality quality, double height, CoordQuality heightQuality, CoordComponentType heightType, EnabledStatus status)
        {
            System = system;
            North = north;
            East = east;
            Height = height;
            Quality = quality;
            Status = status;
        }

        public Imported(CoordSystem system, double north, double east, CoordQuality quality, EnabledStatus status)
            : this(system, north, east, quality, double.NaN, quality, CoordComponentType.cWGS84Height, status)
        {
        }

        public Imported(CoordSystem system, double height, CoordQuality quality, CoordComponentType heightType, EnabledStatus status)
            : this(system, double.NaN, double.NaN, quality, height, quality, heightType, status)
        {
        }
    }

    /// <summary>A named project point with its positions.</summary>
    public class Point : ProjectMember
    {
        private readonly List<Point3D> m_Positions = new List<Point3D>();

        public string Name { get; set; }
        public uint Layer { get; set; }

        public List<Point3D> Positions
        {
            get { return m_Positions; }
        }

        /// <summary>Creates a point of that name in the project.</summary>
        public static Point CreatePoint(Project project, string name)
        {
            MemberContainer container = (MemberContainer)project.GetMemberContainer(MandatoryContainers.Project);
            Point point = (Point)container.Add(typeof(Point));
            point.Name = name;
            return point;
        }

        public void AddPosition(Point3D position)
        {
            m_Positions.Add(position);
        }
    }
}

namespace Trimble.Vce.Coordinates.CoordinateSystemDefinition
{
    /// <summary>The host's coordinate-system dialogs that an importer may ask for.</summary>
    public interface ICoordinateSystemUI
    {
    }
}
