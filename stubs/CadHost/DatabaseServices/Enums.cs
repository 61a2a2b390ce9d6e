// Stand-in for small enumerations of the CAD host's database API (Autodesk.AutoCAD.DatabaseServices).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The host also has ForNotify, which this stub lacks.
    /// </summary>
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    [Flags]
    public enum TableBreakOptions
    {
        None = 0,
        RepeatTopLabels = 2,
        RepeatBottomLabels = 4,
        AllowManualPositions = 8,
        AllowManualHeights = 16
    }

    public enum AnnotativeStates
    {
        False,
        True,
        NotApplicable
    }

    /// <summary>
    /// Only three codes here; the host's DxfCode names many more group codes, with these same
    /// numbers.
    /// </summary>
    public enum DxfCode
    {
        Start = 0,
        LayerName = 8,
        Operator = -4
    }

    public enum DwgVersion
    {
        Current
    }

    public enum FindFileHint
    {
        Default,
        FontFile,
        CompiledShapeFile,
        TrueTypeFontFile,
        EmbeddedImageFile,
        XRefDrawing,
        PatternFile,
        ArxApplication,
        FontMapFile
    }

    public enum TextHorizontalMode
    {
        TextLeft = 0,
        TextCenter = 1,
        TextRight = 2,
        TextAlign = 3,
        TextMid = 4,
        TextFit = 5
    }

    public enum TextVerticalMode
    {
        TextBase = 0,
        TextBottom = 1,
        TextVerticalMid = 2,
        TextTop = 3
    }

    public enum AttachmentPoint
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomLeft = 7,
        BottomCenter = 8,
        BottomRight = 9,
        BaseLeft = 10,
        BaseCenter = 11,
        BaseRight = 12,
        BaseAlign = 13,
        BottomAlign = 14,
        MiddleAlign = 15,
        TopAlign = 16,
        BaseFit = 17,
        BottomFit = 18,
        MiddleFit = 19,
        TopFit = 20,
        BaseMid = 21,
        BottomMid = 22,
        MiddleMid = 23,
        TopMid = 24
    }

    public enum FlowDirection
    {
        LeftToRight = 1
    }

    public enum LineSpacingStyle
    {
        AtLeast = 1
    }

    /// <summary>
    /// Value 1, which the host names Tolerance, is missing here.
    /// </summary>
    public enum AnnotationType
    {
        MText = 0,
        BlockReference = 2,
        NoAnnotation = 3
    }

    public enum HatchPatternType
    {
        UserDefined = 0,
        PreDefined = 1
    }

    public enum HatchObjectType
    {
        HatchObject = 0
    }

    public enum HatchStyle
    {
        Normal = 0
    }
}
