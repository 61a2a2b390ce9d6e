// Stand-in for the civil layer's feature lines of a baseline (Autodesk.Civil.Roadway.DatabaseServices.BaselineFeatureLines):
// the map holds one collection per code, in the order the codes first come.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class BaselineFeatureLines
    {
        private readonly List<FeatureLine> featureLines;

        internal BaselineFeatureLines(List<FeatureLine> featureLines) { this.featureLines = featureLines; }

        public FeatureLineCollectionMap FeatureLineCollectionMap =>
            new FeatureLineCollectionMap(featureLines.Where(f => !f.IsErased).GroupBy(f => f.CodeName)
                .Select(g => new FeatureLineCollection(g.ToList())).ToList());
    }
}
