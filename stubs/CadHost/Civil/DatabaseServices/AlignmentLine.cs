// Stand-in for the civil layer's alignment tangent (Autodesk.Civil.DatabaseServices.AlignmentLine).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentLine : AlignmentEntity
    {
        private AlignmentSubEntityLine sub;

        public Point2d StartPoint { get; set; }
        public Point2d EndPoint { get; set; }

        internal override AlignmentSubEntity[] SubEntities
        {
            get
            {
                if (sub == null || sub.StartPoint != StartPoint || sub.EndPoint != EndPoint)
                    sub = new AlignmentSubEntityLine(StartPoint, EndPoint);
                return new AlignmentSubEntity[] { sub };
            }
        }
    }
}
