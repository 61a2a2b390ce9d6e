// Stand-in for the CAD host's 2D polyline (Autodesk.AutoCAD.DatabaseServices.Polyline2d): it
// enumerates the ids of its Vertex2d objects, which the drawing file gives as objects it owns.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline2d : Curve, IEnumerable
    {
        private readonly List<Vertex2d> vertices = new List<Vertex2d>();

        public double ConstantWidth { get; set; }
        public double Elevation { get; set; }
        public bool Closed { get; set; }
        public double Thickness { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public IEnumerator GetEnumerator() => vertices.Where(v => !v.IsErased).Select(v => v.ObjectId).ToList().GetEnumerator();

        protected override IList<Point3d> Vertices => vertices.Select(v => new Point3d(v.Position.X, v.Position.Y, Elevation)).ToList();

        internal override void Own(DBObject child)
        {
            base.Own(child);
            vertices.Add((Vertex2d)child);
        }
    }
}
