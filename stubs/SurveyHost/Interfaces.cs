// Stands in for the survey host's interface assemblies (Trimble.Vce.Interfaces.*) as the drawing
// importer (part 006) calls them: project members and containers, the project, units.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Trimble.Vce.Interfaces.SnapIn
{
    /// <summary>Anything the project holds: it has a project-wide serial number.</summary>
    public interface ISnapIn
    {
        uint SerialNumber { get; }
    }

    /// <summary>An object that records the serials of the project objects that belong to it.</summary>
    public interface IHasRelatedObjects
    {
        List<uint> RelatedObjects { get; }
    }

    /// <summary>A container of project members: it creates members by type and finds them by serial.</summary>
    public interface IMemberManagement : IEnumerable
    {
        ISnapIn Add(Guid typeGuid);
        ISnapIn Add(Type type);
        ISnapIn this[uint serialNumber] { get; }
    }
}

namespace Trimble.Vce.Interfaces.Client
{
    using Trimble.Vce.Interfaces.SnapIn;

    /// <summary>The containers every project has. Layers and MCLayer name the same container.</summary>
    public enum MandatoryContainers
    {
        Project,
        MCRawData,
        MCLayer,
        Layers = MCLayer,
        MCLineStyle,
        MCTextStyle,
        MCSymbol,
        Blocks,
        Alignments
    }

    public interface IProject
    {
        IMemberManagement GetMemberContainer(MandatoryContainers container);
    }
}

namespace Trimble.Vce.Interfaces.Units
{
    /// <summary>
    /// Linear units, numbered from 1. Several names stand for one unit (Meter, Meters and M are one value).
    /// </summary>
    public enum LinearType
    {
        Meter = 1,
        Meters = Meter,
        M = Meter,
        Millimeter,
        Millimeters = Millimeter,
        Centimeter,
        Centimeters = Centimeter,
        InternationalFoot,
        Feet = InternationalFoot,
        FT = InternationalFoot,
        USFoot,
        Foot = USFoot,
        InternationalInch,
        Inches = InternationalInch,
        Inch = InternationalInch,
        IN_US,
        Miles
    }
}

namespace Trimble.Vce.Interfaces.ForeignCad
{
    /// <summary>A project entity made from a foreign drawing object: it keeps the data it was made from.</summary>
    public interface IForeignCadEntity
    {
        object ImportData { get; }
    }
}

namespace Trimble.Vce.Interfaces.Content.Database
{
    /// <summary>How a surface model treats a breakline.</summary>
    public enum DTMSharpness
    {
        Automatic
    }
}
