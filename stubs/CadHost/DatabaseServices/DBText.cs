// Stand-in for the CAD host's single-line text (Autodesk.AutoCAD.DatabaseServices.DBText). Its
// style is the text style record TextStyleId names, the drawing's Standard style when none.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBText : Entity
    {
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public Point3d AlignmentPoint { get; set; }
        public double Height { get; set; } = 0.2;
        public double WidthFactor { get; set; } = 1.0;
        public double Oblique { get; set; }
        public double Rotation { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public bool IsMirroredInX { get; set; }
        public bool IsMirroredInY { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }
        public ObjectId TextStyleId { get; set; }

        /// The justification that the horizontal and vertical modes make together.
        public AttachmentPoint Justify
        {
            // The host's Justify can also be set, which changes the two modes; this stub only
            // reads it.
            get
            {
                int row = VerticalMode == TextVerticalMode.TextTop ? 0 : VerticalMode == TextVerticalMode.TextVerticalMid ? 1
                    : VerticalMode == TextVerticalMode.TextBottom ? 2 : 3;
                switch (HorizontalMode)
                {
                    case TextHorizontalMode.TextCenter: return new[] { AttachmentPoint.TopCenter, AttachmentPoint.MiddleCenter, AttachmentPoint.BottomCenter, AttachmentPoint.BaseCenter }[row];
                    case TextHorizontalMode.TextRight: return new[] { AttachmentPoint.TopRight, AttachmentPoint.MiddleRight, AttachmentPoint.BottomRight, AttachmentPoint.BaseRight }[row];
                    case TextHorizontalMode.TextAlign: return new[] { AttachmentPoint.TopAlign, AttachmentPoint.MiddleAlign, AttachmentPoint.BottomAlign, AttachmentPoint.BaseAlign }[row];
                    case TextHorizontalMode.TextMid: return new[] { AttachmentPoint.TopMid, AttachmentPoint.MiddleMid, AttachmentPoint.BottomMid, AttachmentPoint.BaseMid }[row];
                    case TextHorizontalMode.TextFit: return new[] { AttachmentPoint.TopFit, AttachmentPoint.MiddleFit, AttachmentPoint.BottomFit, AttachmentPoint.BaseFit }[row];
                    default: return new[] { AttachmentPoint.TopLeft, AttachmentPoint.MiddleLeft, AttachmentPoint.BottomLeft, AttachmentPoint.BaseLeft }[row];
                }
            }
        }

        public string TextStyleName => TextStyleId.IsNull ? "Standard" : ((TextStyleTableRecord)TextStyleId.GetObject(OpenMode.ForRead)).Name;

        /// <summary>
        /// This stub's box is only Position, unlike the host, whose text extents cover the drawn
        /// characters.
        /// </summary>
        public override Extents3d GeometricExtents => new Extents3d(Position, Position);
    }
}
