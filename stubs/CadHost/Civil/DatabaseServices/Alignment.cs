// Stand-in for the civil layer's alignment (Autodesk.Civil.DatabaseServices.Alignment): a path of
// line and arc entities, stationed from 0 at its start, and its profiles. The drawing file gives
// both as objects the alignment owns, in order. As a curve it is the polyline through its Points,
// else through the ends of its entities. Directions here are azimuths: clockwise from north
// (the Y axis), in radians; a positive offset lies to the right.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class Alignment : Curve
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();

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
        private readonly List<Profile> profiles = new List<Profile>();

        public string Name { get; set; } = "";

        /// A data reference to an alignment of another drawing.
        public bool IsReferenceObject { get; set; }

        public AlignmentEntityCollection Entities
        {
            get
            {
                double station = 0;
                foreach (AlignmentEntity entity in entities)
                {
                    for (int i = 0; i < entity.SubEntityCount; i++)
                    {
                        entity[i].StartStation = station;
                        station += entity[i].Length;
                    }
                }
                return new AlignmentEntityCollection(entities);
            }
        }

        public ObjectIdCollection GetProfileIds()
        {
            var ids = new ObjectIdCollection();
            foreach (Profile p in profiles.Where(p => !p.IsErased))
                ids.Add(p.ObjectId);
            return ids;
        }

        /// The point at a station and offset, and the alignment's direction there.
        public void PointLocation(double station, double offset, double tolerance, ref double easting, ref double northing, ref double bearing)
        {
            AlignmentEntityCollection all = Entities;
            for (int i = 0; i < all.Count; i++)
            {
                AlignmentEntity entity = all.GetEntityByOrder(i);
                for (int j = 0; j < entity.SubEntityCount; j++)
                {
                    AlignmentSubEntity sub = entity[j];
                    if (station >= sub.StartStation - tolerance && station <= sub.EndStation + tolerance)
                    {
                        sub.PointAt(Math.Max(0, Math.Min(sub.Length, station - sub.StartStation)), offset, out easting, out northing, out bearing);
                        return;
                    }
                }
            }
            throw new ArgumentException("Station " + station + " is not on alignment " + Name, "station");
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            if (child is Profile profile)
                profiles.Add(profile);
            else
                entities.Add((AlignmentEntity)child);
        }
    }
}
