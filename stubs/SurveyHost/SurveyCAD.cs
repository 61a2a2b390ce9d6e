// Stands in for the survey host's line-style and symbol types (Trimble.Vce.SurveyCAD) as the
// drawing importer (part 006) builds line styles from drawing linetypes.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Trimble.Vce.Core.Components;

namespace Trimble.Vce.SurveyCAD
{
    public enum SymUnitBase
    {
        cSymUnitBaseInch
    }

    /// <summary>A point of a line-style pattern: along the path and across it.</summary>
    public struct LSPoint
    {
        public float X;
        public float Y;

        public LSPoint(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>How a pattern is fitted to a path: this one cuts the last pattern at the path's end.</summary>
    public class LSFitPartToPath
    {
    }

    public class LSPattern
    {
        public LSPattern(float patternLength, SymUnitBase unit)
        {
            LSDesignPatternLength = patternLength;
            Unit = unit;
        }

        public float LSDesignPatternLength { get; set; }
        public float LSDesignEndLength { get; set; }
        public SymUnitBase Unit { get; private set; }
    }

    /// <summary>How a symbol is turned: relative turns follow the path's direction.</summary>
    public abstract class SymOrient
    {
        public double Angle { get; protected set; }
    }

    public class SymOrientRelative : SymOrient
    {
        public SymOrientRelative(double angle)
        {
            Angle = angle;
        }
    }

    public class ProjectSymbol : ProjectMember
    {
        private readonly ArrayList m_EDACollection = new ArrayList();

        /// <summary>The symbol's extended data attributes.</summary>
        public ArrayList EDACollection
        {
            get { return m_EDACollection; }
        }
    }

    public class LSSegment
    {
        public LSPoint Start;
        public LSPoint End;
    }

    public class LSSymbol
    {
        public LSPoint Position;
        public string Symbol;
        public SymOrient Orientation;
        public double Scale;
    }

    public class LSText
    {
        public LSPoint Position;
        public double Size;
        public string Font;
        public Color Color;
        public string Text;
        public SymOrient Orientation;
    }

    /// <summary>A project line style: its patterns and the segments, symbols and texts they draw.</summary>
    [Guid("90A6AFD8-7F8F-5627-B052-B1BEBD5AEDE5")]
    public class ProjectLineStyle : ProjectMember
    {
        private readonly List<LSPattern> m_Patterns = new List<LSPattern>();
        private readonly List<LSSegment> m_Segments = new List<LSSegment>();
        private readonly List<LSSymbol> m_Symbols = new List<LSSymbol>();
        private readonly List<LSText> m_Texts = new List<LSText>();

        public string LSName { get; set; }
        public LSFitPartToPath FitPattern { get; set; }

        public List<LSPattern> Patterns { get { return m_Patterns; } }
        public List<LSSegment> Segments { get { return m_Segments; } }
        public List<LSSymbol> Symbols { get { return m_Symbols; } }
        public List<LSText> Texts { get { return m_Texts; } }

        public void AddPattern(LSPattern pattern)
        {
            m_Patterns.Add(pattern);
        }

        public void AddLSSegment(LSPoint start, LSPoint end)
        {
            m_Segments.Add(new LSSegment { Start = start, End = end });
        }

        public void AddLSSymbol(LSPoint position, string symbol, ArrayList attributes, SymOrient orientation, double scale)
        {
            m_Symbols.Add(new LSSymbol { Position = position, Symbol = symbol, Orientation = orientation, Scale = scale });
        }

        public void AddLSText(LSPoint position, double size, int horizontalAlignment, int verticalAlignment, int offsetMode, string font, Color color, string text, SymOrient orientation, bool upright)
        {
            m_Texts.Add(new LSText { Position = position, Size = size, Font = font, Color = color, Text = text, Orientation = orientation });
        }
    }

    public class LineStyleCollection : MemberContainer
    {
        public new ProjectLineStyle this[uint serialNumber]
        {
            get { return (ProjectLineStyle)base[serialNumber]; }
        }
    }
}
