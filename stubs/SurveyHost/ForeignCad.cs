// Stands in for the survey host's foreign-drawing entities (Trimble.Vce.ForeignCad.*) as the
// drawing importer (part 006) fills them: one data class per drawing object type, each of which
// creates its project entity in a container, plus the colour and font mapping the importer calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Trimble.Vce.Core.Components;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.ForeignCad;
using Trimble.Vce.Interfaces.SnapIn;

namespace Trimble.Vce.ForeignCad
{
    /// <summary>Thrown when an entity can't be made from its data.</summary>
    public class ForeignCadImportException : Exception
    {
        public ForeignCadImportException(string message) : base(message)
        {
        }
    }

    /// <summary>A project entity made from a foreign drawing object.</summary>
    public class EntityBase : ProjectMember, IForeignCadEntity
    {
        public object ImportData { get; internal set; }

        /// <summary>
        /// The data of one drawing object. CreateEntity refuses data holding a NaN length,
        /// coordinate or vector, and otherwise adds the entity to the container.
        /// </summary>
        public abstract class ImportTransactionData
        {
            public ISnapIn CreateEntity(IMemberManagement container)
            {
                foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (hasNaN(field.GetValue(this)))
                        throw new ForeignCadImportException(GetType().Name + "." + field.Name + " is not a number");
                }
                Type entityType = this is LinearEntity2.LinearData ? typeof(LinearEntity2)
                    : this is ViewableEntity.ViewableData ? typeof(ViewableEntity) : typeof(EntityBase);
                EntityBase entity = (EntityBase)container.Add(entityType);
                entity.ImportData = this;
                return entity;
            }

            private static bool hasNaN(object value)
            {
                if (value is double)
                    return double.IsNaN((double)value);
                if (value is Point3D)
                {
                    Point3D p = (Point3D)value;
                    return double.IsNaN(p.X) || double.IsNaN(p.Y) || double.IsNaN(p.Z);
                }
                if (value is Vector3D)
                {
                    Vector3D v = (Vector3D)value;
                    return double.IsNaN(v.X) || double.IsNaN(v.Y) || double.IsNaN(v.Z);
                }
                if (value is IList && !(value is Array))
                {
                    foreach (object item in (IList)value)
                    {
                        if (hasNaN(item))
                            return true;
                    }
                }
                return false;
            }
        }
    }

    public class ViewableEntity : EntityBase
    {
        public class ViewableData : ImportTransactionData
        {
            public Color m_Color;
            public bool m_Visible;
            public uint m_Layer;
            public double m_EntityThickness;
            public Vector3D m_Normal;
        }
    }

    public class LinearEntity2 : ViewableEntity
    {
        public class LinearData : ViewableData
        {
            public uint m_LineStyle;
            public int m_Weight;
            public double m_LineTypeScale;
        }
    }

    public class Poly3D
    {
        public class ThreeDPolyData : LinearEntity2.LinearData
        {
            public bool m_Closed;
            public List<Point3D> m_Vertices = new List<Point3D>();
        }
    }

    /// <summary>Drawing colour helpers.</summary>
    public static class DwgAux
    {
        /// <summary>
        /// The colour of a drawing colour index: 1 to 9 are the named colours, 10 to 249 run
        /// through 24 hues in ten shades each, 250 to 255 are greys. Any other index is white.
        /// </summary>
        public static Color ConvertToSymphonyColor(int colorIndex)
        {
            switch (colorIndex)
            {
                case 1: return Color.FromArgb(255, 0, 0);
                case 2: return Color.FromArgb(255, 255, 0);
                case 3: return Color.FromArgb(0, 255, 0);
                case 4: return Color.FromArgb(0, 255, 255);
                case 5: return Color.FromArgb(0, 0, 255);
                case 6: return Color.FromArgb(255, 0, 255);
                case 8: return Color.FromArgb(128, 128, 128);
                case 9: return Color.FromArgb(192, 192, 192);
            }
            if (colorIndex >= 250 && colorIndex <= 255)
            {
                int grey = 51 + (colorIndex - 250) * 204 / 5;
                return Color.FromArgb(grey, grey, grey);
            }
            if (colorIndex < 10 || colorIndex > 249)
                return Color.FromArgb(255, 255, 255);

            double hue = (colorIndex / 10 - 1) * 15.0;
            int shade = colorIndex % 10;
            double value = new[] { 255.0, 204.0, 153.0, 127.0, 76.0 }[shade / 2];
            double saturation = shade % 2 == 0 ? 1.0 : 0.5;
            double sector = hue / 60.0;
            double f = sector - Math.Floor(sector);
            double p = value * (1 - saturation), q = value * (1 - saturation * f), t = value * (1 - saturation * (1 - f));
            double r, g, b;
            switch ((int)Math.Floor(sector) % 6)
            {
                case 0: r = value; g = t; b = p; break;
                case 1: r = q; g = value; b = p; break;
                case 2: r = p; g = value; b = t; break;
                case 3: r = p; g = q; b = value; break;
                case 4: r = t; g = p; b = value; break;
                default: r = value; g = p; b = q; break;
            }
            return Color.FromArgb((int)r, (int)g, (int)b);
        }
    }

    public class TextEntity
    {
        /// <summary>The TrueType font to draw a drawing font with: a .ttf file's own face, else Arial.</summary>
        public static string MapToTrueTypeFont(string fontName)
        {
            if (fontName != null && string.Equals(Path.GetExtension(fontName), ".ttf", StringComparison.OrdinalIgnoreCase))
                return Path.GetFileNameWithoutExtension(fontName);
            return "Arial";
        }
    }

    public class HatchEntity
    {
        /// <summary>A hatch pattern read from a pattern file.</summary>
        public class PatternDefinition
        {
        }
    }
}

namespace Trimble.Vce.ForeignCad.Importer
{
    public enum AcAlignment
    {
        Left,
        LEFT = Left,
        acAlignLeft = Left,
        Center,
        acAlignCenter = Center,
        Right,
        Aligned,
        ALIGNED = Aligned,
        Middle,
        acAlignMiddle = Middle,
        Fit,
        FIT = Fit,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>Hatch pattern kinds, numbered as the drawing numbers them.</summary>
    public enum AcPatternType
    {
        UserDefined,
        Predefined,
        Custom
    }
}

namespace Trimble.Vce.ForeignCad.LinearEntity
{
    public enum AcDimArrowheadType
    {
        UserDefined
    }
}

namespace Trimble.Vce.ForeignCad.Point
{
    public class PointData : ViewableEntity.ViewableData
    {
        public Point3D m_Point0;
        public double m_ucsxAngle;
    }
}

namespace Trimble.Vce.ForeignCad.Line
{
    public class LineData : LinearEntity2.LinearData
    {
        public Point3D m_V1;
        public Point3D m_V2;
    }
}

namespace Trimble.Vce.ForeignCad.Arc
{
    public class ArcData : LinearEntity2.LinearData
    {
        public Point3D m_CenterPoint;
        public double m_Radius;
        public double m_StartAngle;
        public double m_EndAngle;
    }
}

namespace Trimble.Vce.ForeignCad.Circle
{
    public class CircleData : LinearEntity2.LinearData
    {
        public Point3D m_CenterPoint;
        public double m_Radius;
    }
}

namespace Trimble.Vce.ForeignCad.Ellipse
{
    public class EllipseData : LinearEntity2.LinearData
    {
        public Point3D m_CenterPoint;
        public Vector3D m_MajorAxis;
        public Vector3D m_MinorAxis;
        public double m_StartAngle;
        public double m_EndAngle;
    }
}

namespace Trimble.Vce.ForeignCad.PolyLineBase
{
    public class PolyLineNode
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Bulge { get; set; }
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
    }
}

namespace Trimble.Vce.ForeignCad.PolyLine
{
    using Trimble.Vce.ForeignCad.PolyLineBase;

    public class PolyLineData : LinearEntity2.LinearData
    {
        public double m_ConstantWidth;
        public double m_Elevation;
        public bool m_Closed;
        public List<PolyLineNode> m_VertexList = new List<PolyLineNode>();
    }
}

namespace Trimble.Vce.ForeignCad.Spline
{
    public class SplineData : LinearEntity2.LinearData
    {
        public List<Point3D> m_ControlPoints = new List<Point3D>();
        public int m_Degree;
        public bool m_Periodic;
        public bool m_Planar;
        public bool m_Rational;
        public double m_FitTolerance;
        public List<Point3D> m_FitPoints = new List<Point3D>();
        public Vector3D m_StartTangent;
        public Vector3D m_EndTangent;
    }
}

namespace Trimble.Vce.ForeignCad.Face3D
{
    public class ThreeDFaceData : LinearEntity2.LinearData
    {
        public Point3D m_Point0;
        public Point3D m_Point1;
        public Point3D m_Point2;
        public Point3D m_Point3;
        public bool m_VisibilityEdge1;
        public bool m_VisibilityEdge2;
        public bool m_VisibilityEdge3;
        public bool m_VisibilityEdge4;
    }
}

namespace Trimble.Vce.ForeignCad.Solid
{
    public class SolidData : LinearEntity2.LinearData
    {
        public Point3D m_Point0;
        public Point3D m_Point1;
        public Point3D m_Point2;
        public Point3D m_Point3;
    }
}

namespace Trimble.Vce.ForeignCad.Trace
{
    public class TraceData : LinearEntity2.LinearData
    {
        public Point3D m_Point0;
        public Point3D m_Point1;
        public Point3D m_Point2;
        public Point3D m_Point3;
    }
}

namespace Trimble.Vce.ForeignCad.MLine
{
    public class MLineData : LinearEntity2.LinearData
    {
        public List<Point3D> m_VertexList = new List<Point3D>();
    }
}

namespace Trimble.Vce.ForeignCad.Ray
{
    public class RayData : LinearEntity2.LinearData
    {
        public Point3D m_Point0;
        public Vector3D m_UnitVector;
    }
}

namespace Trimble.Vce.ForeignCad.XLine
{
    public class XLineData : LinearEntity2.LinearData
    {
        public Point3D m_Point0;
        public Vector3D m_UnitVector;
    }
}

namespace Trimble.Vce.ForeignCad.Hatch
{
    using Trimble.Vce.ForeignCad.Importer;

    /// <summary>A hatch. The object type and style keep the drawing's own values.</summary>
    public class HatchData : LinearEntity2.LinearData
    {
        public double m_PatternAngle;
        public bool m_PatternDouble;
        public string m_PatternName;
        public double m_PatternScale;
        public double m_PatternSpace;
        public AcPatternType m_PatternType;
        public Limits3D m_BoundingBox;
        public HatchEntity.PatternDefinition m_Pattern;
        public double m_GradientAngle;
        public string m_GradientName;
        public bool m_AssociativeHatch;
        public double m_Elevation;
        public object m_HatchObjectType;
        public object m_HatchStyle;
        public int m_NumberOfLoops;
        public uint[][] m_Boundaries;
    }
}

namespace Trimble.Vce.ForeignCad.MText
{
    /// <summary>Multiline text. Attachment, flow direction and spacing style keep the drawing's own values.</summary>
    public class MTextData : ViewableEntity.ViewableData
    {
        public double m_Height;
        public Point3D m_Point0;
        public string m_TextString;
        public object m_AttachPoint;
        public object m_DrawDirection;
        public object m_LineSpacingStyle;
        public double m_LineWidth;
        public double m_LineSpacingFactor;
        public double m_Rotation;
        public uint m_TextStyleSerial;
    }
}

namespace Trimble.Vce.ForeignCad.Text
{
    using Trimble.Vce.ForeignCad.Importer;

    public class TextData : ViewableEntity.ViewableData
    {
        public double m_Height;
        public double m_WidthFactor;
        public double m_Oblique;
        public Point3D m_Point0;
        public string m_TextString;
        public double m_RotateAngle;
        public bool m_BackWard;
        public AcAlignment m_Alignment;
        public Point3D m_AlignmentPoint;
        public uint m_TextStyleSerial;
    }
}

namespace Trimble.Vce.ForeignCad.AttributeDef
{
    using Trimble.Vce.ForeignCad.Importer;

    public class AttributeData : ViewableEntity.ViewableData
    {
        public string m_TagString;
        public string m_PromptString;
        public string m_DefaultString;
        public Point3D m_InsertionPoint;
        public Point3D m_TextalignmentPoint;
        public AcAlignment m_Alignment;
        public double m_Height;
        public double m_Rotation;
        public double m_ObliqueAngle;
        public double m_ScaleFactor;
        public uint m_TextStyleSerial;
        public int m_FieldLength;
        public bool m_Invisible;
        public bool m_Constant;
        public bool m_Preset;
        public bool m_Verify;
        public bool m_Backward;
        public bool m_UpsideDown;
    }
}

namespace Trimble.Vce.ForeignCad.AttributeReference
{
    using Trimble.Vce.ForeignCad.Importer;

    public class AttributeRefData : ViewableEntity.ViewableData
    {
        public string m_TagString;
        public string m_TextString;
        public Point3D m_InsertionPoint;
        public Point3D m_TextalignmentPoint;
        public AcAlignment m_Alignment;
        public double m_Height;
        public double m_Rotation;
        public double m_ObliqueAngle;
        public double m_ScaleFactor;
        public uint m_TextStyleSerial;
        public int m_FieldLength;
        public bool m_Invisible;
        public bool m_Constant;
        public bool m_Backward;
        public bool m_UpsideDown;
    }
}

namespace Trimble.Vce.ForeignCad.BlockReference
{
    /// <summary>An insert of a block view, with the serials of its attribute entities.</summary>
    public class BlockRefData : LinearEntity2.LinearData
    {
        public uint m_BlockSerial;
        public Point3D m_InsertionPoint;
        public double m_Rotation;
        public double m_XScaleFactor;
        public double m_YScaleFactor;
        public double m_ZScaleFactor;
        public List<uint> m_AttributeList = new List<uint>();
    }
}

namespace Trimble.Vce.ForeignCad.Leader
{
    using Trimble.Vce.ForeignCad.LinearEntity;

    public enum AcLeaderType
    {
        LineNoArrow,
        LineWithArrow,
        SplineNoArrow,
        SplineWithArrow
    }

    public class LeaderData : LinearEntity2.LinearData
    {
        public List<Point3D> m_Points = new List<Point3D>();
        public AcLeaderType m_LeaderType;
        public string m_DimStyleName;
        public int m_DimTAD;
        public double m_TextGap;
        public Color m_DimensionLineColor;
        public int m_DimensionLineWeight;
        public double m_ArrowheadSize;
        public string m_ArrowheadBlock;
        public AcDimArrowheadType m_ArrowheadType;
        public double m_ScaleFactor;
        public uint m_AnnotationSerial;
    }
}

namespace Trimble.Vce.ForeignCad.Subassembly
{
    /// <summary>The data of a corridor subassembly. The importer names this namespace but makes no such entity.</summary>
    public class SubassemblyData : LinearEntity2.LinearData
    {
    }
}
