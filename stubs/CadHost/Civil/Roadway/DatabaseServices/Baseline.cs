// Stand-in for the civil layer's corridor baseline (Autodesk.Civil.Roadway.DatabaseServices.Baseline):
// an alignment the corridor runs along, its regions and its feature lines, which the drawing file
// gives as objects the baseline owns.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.Roadway.DatabaseServices
{
    public class Baseline : DBObject
    {
        private readonly List<BaselineRegion> regions = new List<BaselineRegion>();
        private readonly List<FeatureLine> featureLines = new List<FeatureLine>();

        public ObjectId AlignmentId { get; set; }

        public BaselineRegionCollection BaselineRegions => new BaselineRegionCollection(regions);

        public BaselineFeatureLines MainBaselineFeatureLines => new BaselineFeatureLines(featureLines);

        /// The point at a station and offset of the alignment, at the given elevation.
        public Point3d StationOffsetElevationToXYZ(ref Point3d stationOffsetElevation)
        {
            Alignment alignment = (Alignment)AlignmentId.GetObject(OpenMode.ForRead);
            double easting = 0, northing = 0, azimuth = 0;
            alignment.PointLocation(stationOffsetElevation.X, stationOffsetElevation.Y, 1e-6, ref easting, ref northing, ref azimuth);
            return new Point3d(easting, northing, stationOffsetElevation.Z);
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            if (child is FeatureLine featureLine)
                featureLines.Add(featureLine);
            else
                regions.Add((BaselineRegion)child);
        }
    }
}
