// Stand-in for the CAD host's curve (Autodesk.AutoCAD.DatabaseServices.Curve): here every curve is
// the polyline through the points its subclass gives in Vertices.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Curve : Entity
    {
        protected abstract IList<Point3d> Vertices { get; }

        public Point3d StartPoint => Vertices[0];
        public Point3d EndPoint => Vertices[Vertices.Count - 1];

        public override Extents3d GeometricExtents => Extents3d.Of(Vertices);

        /// Parameters run along the vertices: 0 at the first, 1 at the second, and so on.
        public double StartParam => 0;
        public double EndParam => Vertices.Count - 1;

        public Point3d GetPointAtParameter(double value)
        {
            IList<Point3d> v = Vertices;
            if (value < 0 || value > v.Count - 1 + 1e-9)
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            int i = Math.Min((int)Math.Floor(value), v.Count - 2);
            if (i < 0)
                return v[0];
            return v[i] + v[i].GetVectorTo(v[i + 1]) * (value - i);
        }

        public double Length
        {
            get
            {
                IList<Point3d> v = Vertices;
                double length = 0;
                for (int i = 1; i < v.Count; i++)
                    length += v[i - 1].DistanceTo(v[i]);
                return length;
            }
        }

        /// The nearest point of the curve; with extend, the first and last segments run on without end.
        public Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
        {
            IList<Point3d> v = Vertices;
            if (v.Count == 1)
                return v[0];
            Point3d best = v[0];
            double bestDistance = double.MaxValue;
            for (int i = 1; i < v.Count; i++)
            {
                Vector3d segment = v[i - 1].GetVectorTo(v[i]);
                double lengthSquared = segment.DotProduct(segment);
                double t = lengthSquared == 0 ? 0 : v[i - 1].GetVectorTo(givenPoint).DotProduct(segment) / lengthSquared;
                if (!(extend && i == 1))
                    t = Math.Max(0, t);
                if (!(extend && i == v.Count - 1))
                    t = Math.Min(1, t);
                Point3d candidate = v[i - 1] + segment * t;
                double distance = candidate.DistanceTo(givenPoint);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = candidate;
                }
            }
            return best;
        }
    }
}
