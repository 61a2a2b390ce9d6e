// Stand-in for the civil layer's alignment (Autodesk.Civil.DatabaseServices.Alignment): a path of
// line and arc entities, or else of tangents through Points, stationed from StartingStation at its
// start, with its site, style, label set and profiles (those whose AlignmentId it is). The drawing
// file gives the entities and profiles as objects the alignment owns, in order. As a curve it is
// the polyline through its Points, else through the ends of its entities. Directions here are
// azimuths: clockwise from north (the Y axis), in radians; a positive offset lies to the right.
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

        public double EndingStation => StartingStation + Pieces().Sum(p => p.Length);

        protected override IList<Point3d> Vertices
        {
            get
            {
                if (Points.Count > 0)
                    return Points;
                var ends = new List<Point3d>();
                foreach (AlignmentEntity entity in entities)
                    for (int i = 0; i < entity.SubEntityCount; i++)
                    {
                        if (ends.Count == 0)
                            ends.Add(new Point3d(entity[i].StartPoint.X, entity[i].StartPoint.Y, 0));
                        ends.Add(new Point3d(entity[i].EndPoint.X, entity[i].EndPoint.Y, 0));
                    }
                return ends;
            }
        }

        private readonly List<AlignmentEntity> entities = new List<AlignmentEntity>();

        /// A data reference to an alignment of another drawing.
        public bool IsReferenceObject { get; set; }

        public AlignmentEntityCollection Entities
        {
            get
            {
                Pieces();
                return new AlignmentEntityCollection(entities);
            }
        }

        /// The pieces in order, stationed: the sub-entities of its entities, else the tangents
        /// between its Points.
        private List<AlignmentSubEntity> Pieces()
        {
            var pieces = new List<AlignmentSubEntity>();
            foreach (AlignmentEntity entity in entities)
                for (int i = 0; i < entity.SubEntityCount; i++)
                    pieces.Add(entity[i]);
            if (entities.Count == 0)
                for (int i = 1; i < Points.Count; i++)
                    pieces.Add(new AlignmentSubEntityLine(new Point2d(Points[i - 1].X, Points[i - 1].Y), new Point2d(Points[i].X, Points[i].Y)));
            double station = StartingStation;
            foreach (AlignmentSubEntity piece in pieces)
            {
                piece.StartStation = station;
                station += piece.Length;
            }
            return pieces;
        }

        public ObjectIdCollection GetProfileIds()
        {
            var ids = new ObjectIdCollection();
            foreach (Profile p in Database.Objects.OfType<Profile>().Where(p => !p.IsErased && p.AlignmentId == ObjectId))
                ids.Add(p.ObjectId);
            return ids;
        }

        /// The plan point at the station, offset to its right (a negative offset: to its left).
        public void PointLocation(double station, double offset, ref double easting, ref double northing)
        {
            double bearing = 0;
            PointLocation(station, offset, Tolerance.Global.EqualPoint, ref easting, ref northing, ref bearing);
        }

        /// The point at a station and offset, and the alignment's direction there.
        public void PointLocation(double station, double offset, double tolerance, ref double easting, ref double northing, ref double bearing)
        {
            foreach (AlignmentSubEntity sub in Pieces())
            {
                if (station >= sub.StartStation - tolerance && station <= sub.EndStation + tolerance)
                {
                    sub.PointAt(Math.Max(0, Math.Min(sub.Length, station - sub.StartStation)), offset, out easting, out northing, out bearing);
                    return;
                }
            }
            throw new ArgumentOutOfRangeException(nameof(station), "Station " + station + " is not on alignment " + Name);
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

        internal override void Own(DBObject child)
        {
            base.Own(child);
            if (child is Profile profile)
                profile.AlignmentId = ObjectId;
            else
                entities.Add((AlignmentEntity)child);
        }
    }
}
