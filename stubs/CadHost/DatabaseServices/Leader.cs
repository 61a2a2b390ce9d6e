// Stand-in for the CAD host's leader (Autodesk.AutoCAD.DatabaseServices.Leader): a line through its
// vertices (Points in the drawing file) with an arrowhead at the first, drawn in a dimension style,
// and an optional annotation object.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Leader : Curve, AcadLeader
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();
        public bool HasArrowHead { get; set; } = true;
        public bool IsSplined { get; set; }
        public double Dimscale { get; set; } = 1.0;
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public ObjectId DimensionStyle { get; set; }
        public ObjectId Annotation { get; set; }

        public string DimensionStyleName => DimensionStyle.IsNull ? "Standard" : ((DimStyleTableRecord)DimensionStyle.GetObject(OpenMode.ForRead)).Name;

        /// What kind of object the annotation is, by its type.
        public AnnotationType AnnoType
        {
            get
            {
                if (Annotation.IsNull)
                    return AnnotationType.NoAnnotation;
                DBObject annotation = Annotation.GetObject(OpenMode.ForRead);
                return annotation is MText ? AnnotationType.MText : annotation is BlockReference ? AnnotationType.BlockReference : AnnotationType.NoAnnotation;
            }
        }

        protected override IList<Point3d> Vertices => Points;

        public AcDimArrowheadType Arrowhead { get; set; }

        // The leader is its own COM face (DBObject.AcadObject).
        AcLeaderType AcadLeader.Type =>
            IsSplined ? (HasArrowHead ? AcLeaderType.acSplineWithArrow : AcLeaderType.acSplineNoArrow)
                      : (HasArrowHead ? AcLeaderType.acLineWithArrow : AcLeaderType.acLineNoArrow);
        AcDimArrowheadType AcadLeader.ArrowheadType => Arrowhead;
    }
}
