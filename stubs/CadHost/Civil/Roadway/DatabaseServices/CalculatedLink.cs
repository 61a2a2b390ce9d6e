// Stand-in for the civil layer's calculated link (Autodesk.Civil.Roadway.DatabaseServices.CalculatedLink):
// its codes and its points, which the drawing file gives as objects the link owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class CalculatedLink : DBObject
    {
        private readonly List<CalculatedPoint> points = new List<CalculatedPoint>();

        public List<string> CorridorCodes { get; set; } = new List<string>();

        public CalculatedPointCollection CalculatedPoints => new CalculatedPointCollection(points);

        internal override void Own(DBObject child)
        {
            base.Own(child);
            points.Add((CalculatedPoint)child);
        }
    }
}
