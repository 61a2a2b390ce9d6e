// Stand-in for the civil layer's alignment (Autodesk.Civil.DatabaseServices.Alignment): a path of
// tangents through Points, stationed from StartingStation, with its site, style and label set.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Alignment : Entity
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();
        public double StartingStation { get; set; }
        public ObjectId SiteId { get; set; }
        public ObjectId LabelSetId { get; set; }

        public double EndingStation => StartingStation + Length;

        protected override IList<Point3d> Vertices => Points;

        /// The plan point at the station, offset to its right (a negative offset: to its left).
        public void PointLocation(double station, double offset, ref double easting, ref double northing)
        {
            double along = station - StartingStation;
            if (Points.Count < 2 || along < -Tolerance.Global.EqualPoint || along > Length + Tolerance.Global.EqualPoint)
                throw new ArgumentOutOfRangeException(nameof(station), "The station is off the alignment.");
            for (int i = 1; i < Points.Count; i++)
            {
                double segment = Points[i - 1].DistanceTo(Points[i]);
                if (along <= segment || i == Points.Count - 1)
                {
                    double dx = (Points[i].X - Points[i - 1].X) / segment, dy = (Points[i].Y - Points[i - 1].Y) / segment;
                    easting = Points[i - 1].X + dx * along + dy * offset;
                    northing = Points[i - 1].Y + dy * along - dx * offset;
                    return;
                }
                along -= segment;
            }
        }

        /// An alignment along the polyline's vertices, in the named site (none: siteless), on the
        /// layer, with the named style and label set.
        public static ObjectId Create(CivilDocument document, PolylineOptions polylineOptions, string alignmentName, string siteName,
            string layerName, string styleName, string labelSetName)
        {
            Database db = document.Database;
            if (!(polylineOptions.PlineId.IsValid && polylineOptions.PlineId.GetObject(OpenMode.ForRead) is Polyline pline))
                throw new ArgumentException("Not a polyline.", nameof(polylineOptions));
            ObjectId siteId = ObjectId.Null;
            if (!string.IsNullOrEmpty(siteName))
                siteId = document.GetSiteIds().Cast<ObjectId>().FirstOrDefault(id => ((Site)id.GetObject(OpenMode.ForRead)).Name == siteName);
            if (!string.IsNullOrEmpty(siteName) && siteId.IsNull)
                throw new ArgumentException("No site named " + siteName + ".", nameof(siteName));
            var layers = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead);
            if (!layers.Has(layerName))
                throw new ArgumentException("No layer named " + layerName + ".", nameof(layerName));
            var alignment = new Alignment
            {
                Name = alignmentName,
                Points = pline.Points.Select(p => new Point3d(p.X, p.Y, 0)).ToList(),
                SiteId = siteId,
                Layer = layerName,
                StyleId = document.Styles.AlignmentStyles[styleName],
                LabelSetId = document.Styles.LabelSetStyles.AlignmentLabelSetStyles[labelSetName],
            };
            var modelSpace = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForWrite);
            ObjectId id = modelSpace.AppendEntity(alignment);
            if (polylineOptions.EraseExistingEntities)
                pline.Erase();
            return id;
        }
    }
}
