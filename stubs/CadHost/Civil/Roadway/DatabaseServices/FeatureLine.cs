// Stand-in for the civil layer's corridor feature line (Autodesk.Civil.Roadway.DatabaseServices.FeatureLine):
// the points of one code along a baseline, which the drawing file gives as objects the line owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class FeatureLine : DBObject
    {
        private readonly List<FeatureLinePoint> points = new List<FeatureLinePoint>();

        public string CodeName { get; set; } = "";

        public FeatureLinePointCollection FeatureLinePoints => new FeatureLinePointCollection(points);

        internal override void Own(DBObject child)
        {
            base.Own(child);
            points.Add((FeatureLinePoint)child);
        }
    }
}
