// Stand-in for the civil layer's enumerations (Autodesk.Civil).
namespace Autodesk.Civil
{
    public enum PressurePartDomainType
    {
        Pipe = 1,
        Fitting = 2,
        Appurtenance = 3,
    }

    public enum PressurePartType
    {
        Pipe = 1,
        Reducer,
        Elbow,
        Tee,
        Wye,
        Cross,
        Cap,
        Coupling,
        Plug,
        Valve,
        Pump,
        Hydrant,
    }

    public enum PressurePartContextType
    {
        OutsideDiameter = 1,
    }

    public enum CivilVersion
    {
        Civil3D2021 = 2021,
    }

    public enum AlignmentType { Centerline, Offset, CurbReturn, Utility }

    /// <summary>Dynamic objects follow the objects they were made from; static ones don't.</summary>
    public enum AlignmentUpdateType { Static, Dynamic }

    public enum ProfileType { EG, FG, CurbReturnProfile, OffsetProfile }

    public enum ProfileUpdateType { Static, Dynamic }

    /// <summary>How a subassembly makes its geometry: Default for one made from a polyline.</summary>
    public enum SubassemblyGeometryGenerateMode { Default, UseDotNet }

    /// <summary>The drawing's linear units, by the values the drawing settings store.</summary>
    public enum LinearUnitType
    {
        Meter = 2, Kilometer = 20, Decimeter = 23, Centimeter = 24, Millimeter = 25,
        Foot = 30, Inch = 31, Yard = 33, Mile = 44
    }

    public enum AngleUnitType { Radian = 178, Degree = 179, Grad = 180 }

    public enum AngleFormatType
    {
        DecimalDegrees = 2468, DegreesMinutesSeconds = 2469, DegreesMinutesSecondsSpaced = 2470,
        DecimalDegreesMinutesSeconds = 2471
    }

    /// <summary>The foot that meters are converted with: the international one (0.3048 m) or the
    /// US survey one (1200/3937 m).</summary>
    public enum ImperialToMetricConversionType { InternationalFoot = 536870912, UsSurveyFoot = 1073741824 }
}
