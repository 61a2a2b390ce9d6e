// Stand-in for the civil layer's TIN surface (Autodesk.Civil.DatabaseServices.TinSurface): its points,
// between which the elevation is weighted by inverse squared distance. It is drawn with the entities
// the drawing file gives as objects it owns, and explodes into an insert of an anonymous block of
// those pieces.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class TinSurface : Surface
    {
        internal override bool IsDrawnWithPieces => true;

        public List<Point3d> Points { get; set; } = new List<Point3d>();

        public override double FindElevationAtXY(double x, double y)
        {
            if (Points.Count == 0)
                throw new InvalidOperationException("The surface has no points.");
            double weights = 0, sum = 0;
            foreach (Point3d p in Points)
            {
                double d2 = (p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y);
                if (d2 < 1e-18)
                    return p.Z;
                weights += 1 / d2;
                sum += p.Z / d2;
            }
            return sum / weights;
        }
    }
}
