// Stand-in for the CAD host's 3D polyline (Autodesk.AutoCAD.DatabaseServices.Polyline3d): it
// enumerates the ids of its PolylineVertex3d objects, which the drawing file gives as objects it owns.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline3d : Curve, IEnumerable
    {
        private readonly List<PolylineVertex3d> vertices = new List<PolylineVertex3d>();

        public bool Closed { get; set; }

        public IEnumerator GetEnumerator() => vertices.Where(v => !v.IsErased).Select(v => v.ObjectId).ToList().GetEnumerator();

        protected override IList<Point3d> Vertices => vertices.Select(v => v.Position).ToList();

        internal override void Own(DBObject child)
        {
            base.Own(child);
            vertices.Add((PolylineVertex3d)child);
        }
    }
}
