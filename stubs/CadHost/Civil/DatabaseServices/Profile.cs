// Stand-in for the civil layer's profile (Autodesk.Civil.DatabaseServices.Profile): elevations along
// an alignment, made of tangents and vertical curves that the drawing file gives, in order, as
// objects the profile owns; the profile itself is owned by its alignment.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class Profile : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        private readonly List<ProfileEntity> entities = new List<ProfileEntity>();

        public string Name { get; set; } = "";
        public ObjectId StyleId { get; set; }

        public ProfileEntityCollection Entities => new ProfileEntityCollection(entities);

        public double StartingStation => entities.Count == 0 ? 0 : entities[0].StartStation;
        public double EndingStation => entities.Count == 0 ? 0 : entities[entities.Count - 1].EndStation;

        public double ElevationAt(double station)
        {
            ProfileEntity entity = entities.FirstOrDefault(e => station >= e.StartStation - 1e-9 && station <= e.EndStation + 1e-9);
            if (entity == null)
                throw new ArgumentOutOfRangeException("station", "Station " + station + " is not on profile " + Name);
            return entity.ElevationAt(station);
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            entities.Add((ProfileEntity)child);
        }
    }
}
