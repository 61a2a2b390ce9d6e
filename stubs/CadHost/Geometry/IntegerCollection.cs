// Stand-in for the CAD host's list of integers (Autodesk.AutoCAD.Geometry.IntegerCollection).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class IntegerCollection : List<int>
    {
        public IntegerCollection() { }
    }
}
