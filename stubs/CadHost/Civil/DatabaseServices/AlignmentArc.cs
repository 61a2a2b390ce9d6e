// Stand-in for the civil layer's alignment curve (Autodesk.Civil.DatabaseServices.AlignmentArc):
// the shorter arc of Radius from StartPoint to EndPoint, turning clockwise or not.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentArc : AlignmentEntity
    {
        private AlignmentSubEntityArc sub;

        public Point2d StartPoint { get; set; }
        public Point2d EndPoint { get; set; }
        public double Radius { get; set; }
        public bool Clockwise { get; set; }

        internal override AlignmentSubEntity[] SubEntities
        {
            get
            {
                if (sub == null || sub.StartPoint != StartPoint || sub.EndPoint != EndPoint || sub.Radius != Radius || sub.Clockwise != Clockwise)
                    sub = new AlignmentSubEntityArc(StartPoint, EndPoint, Radius, Clockwise);
                return new AlignmentSubEntity[] { sub };
            }
        }
    }
}
