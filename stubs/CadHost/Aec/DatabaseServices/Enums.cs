// Stand-in for the CAD host's architecture layer: small enums of Autodesk.Aec.DatabaseServices.
using System;

namespace Autodesk.Aec.DatabaseServices
{
    /// <summary>How a mass element or group joins its parent.</summary>
    public enum Operation
    {
        Add,
        Subtract
    }

    /// <summary>Whether an entity bounds spaces automatically.</summary>
    public enum AutomaticSpaceBoundary
    {
        Default,
        Yes,
        No
    }

    /// <summary>What a position along a wall is measured to.</summary>
    public enum CurveXMeasureToType
    {
        Centerline,
        InsideFace,
        OutsideFace
    }

    /// <summary>Which cells of a nested-grid division take the size left over.</summary>
    [Flags]
    public enum DistributionFlags
    {
        NONE = 0,
        FIRST = 1,
        MIDDLE = 2,
        LAST = 4
    }

    public enum DivisionDirection
    {
        DIVISION_HORIZONTAL,
        DIVISION_VERTICAL
    }

    /// <summary>How the cells of a repeated nested-grid division adjust to fill it.</summary>
    public enum CellAdjustmentType
    {
        None,
        Grow
    }
}
