// Stand-in for the CAD host's leader (Autodesk.AutoCAD.DatabaseServices.Leader): the polyline or
// spline through its points, with or without an arrowhead. It is its own COM face (AcadLeader).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Leader : Curve, AcadLeader
    {
        public Point3dCollection Points { get; set; } = new Point3dCollection();
        public bool HasArrowHead { get; set; } = true;
        public bool IsSplined { get; set; }
        public AcDimArrowheadType Arrowhead { get; set; }

        protected override IList<Point3d> Vertices => Points;

        AcLeaderType AcadLeader.Type =>
            IsSplined ? (HasArrowHead ? AcLeaderType.acSplineWithArrow : AcLeaderType.acSplineNoArrow)
                      : (HasArrowHead ? AcLeaderType.acLineWithArrow : AcLeaderType.acLineNoArrow);
        AcDimArrowheadType AcadLeader.ArrowheadType => Arrowhead;
    }
}
