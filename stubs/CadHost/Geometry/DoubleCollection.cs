// Stand-in for the CAD host's list of numbers (Autodesk.AutoCAD.Geometry.DoubleCollection).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class DoubleCollection : List<double>
    {
        public DoubleCollection() { }
        public DoubleCollection(double[] values) : base(values) { }
    }
}
