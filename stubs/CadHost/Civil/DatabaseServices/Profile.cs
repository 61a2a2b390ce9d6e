// Stand-in for the civil layer's profile (Autodesk.Civil.DatabaseServices.Profile) of an alignment:
// elevations along it. A surface profile reads its surface below the alignment; one that the drawing
// file gives is made of tangents and vertical curves, given in order as objects the profile owns (the
// profile itself owned by its alignment); a layout profile runs straight between its PVIs (station,
// elevation).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class Profile : Entity
    {
        private readonly List<ProfileEntity> entities = new List<ProfileEntity>();

        public ObjectId AlignmentId { get; set; }
        public ObjectId SurfaceId { get; set; }
        public ObjectId LabelSetId { get; set; }
        public List<Point2d> PVIPoints { get; set; } = new List<Point2d>();
        public ProfileType ProfileType { get; set; }
        public ProfileUpdateType UpdateMode { get; set; }
        /// Whether the profile is a reference to one in another drawing.
        public bool IsReferenceObject { get; set; }

        public ProfilePVICollection PVIs => new ProfilePVICollection(this);

        /// <summary>
        /// Only entities the drawing file gives the profile are listed. PVIs added with AddPVI make
        /// no entities here, unlike Civil 3D, which lays tangents between them. So StartingStation
        /// reports 0 for such a layout profile and for a surface profile.
        /// </summary>
        public ProfileEntityCollection Entities => new ProfileEntityCollection(entities);

        public double StartingStation => entities.Count == 0 ? 0 : entities[0].StartStation;

        public double ElevationAt(double station)
        {
            if (!SurfaceId.IsNull)
            {
                var alignment = (Alignment)AlignmentId.GetObject(OpenMode.ForRead);
                double x = 0, y = 0;
                alignment.PointLocation(station, 0, ref x, ref y);
                return ((Surface)SurfaceId.GetObject(OpenMode.ForRead)).FindElevationAtXY(x, y);
            }
            if (entities.Count > 0)
            {
                ProfileEntity entity = entities.FirstOrDefault(e => station >= e.StartStation - 1e-9 && station <= e.EndStation + 1e-9);
                if (entity == null)
                    throw new ArgumentOutOfRangeException("station", "Station " + station + " is not on profile " + Name);
                return entity.ElevationAt(station);
            }
            if (PVIPoints.Count == 0 || station < PVIPoints[0].X || station > PVIPoints[PVIPoints.Count - 1].X)
                throw new ArgumentOutOfRangeException(nameof(station), "The station is off the profile.");
            int i = Math.Max(1, PVIPoints.FindIndex(p => p.X >= station));
            if (PVIPoints.Count == 1)
                return PVIPoints[0].Y;
            Point2d a = PVIPoints[i - 1], b = PVIPoints[i];
            return b.X == a.X ? b.Y : a.Y + (b.Y - a.Y) * (station - a.X) / (b.X - a.X);
        }

        public static ObjectId CreateFromSurface(string profileName, ObjectId alignmentId, ObjectId surfaceId, ObjectId layerId,
            ObjectId styleId, ObjectId labelSetId)
        {
            if (!(surfaceId.IsValid && surfaceId.GetObject(OpenMode.ForRead) is Surface))
                throw new ArgumentException("Not a surface.", nameof(surfaceId));
            return Add(new Profile { SurfaceId = surfaceId }, profileName, alignmentId, layerId, styleId, labelSetId);
        }

        public static ObjectId CreateByLayout(string profileName, ObjectId alignmentId, ObjectId layerId, ObjectId styleId, ObjectId labelSetId) =>
            Add(new Profile(), profileName, alignmentId, layerId, styleId, labelSetId);

        private static ObjectId Add(Profile profile, string name, ObjectId alignmentId, ObjectId layerId, ObjectId styleId, ObjectId labelSetId)
        {
            if (!(alignmentId.IsValid && alignmentId.GetObject(OpenMode.ForRead) is Alignment))
                throw new ArgumentException("Not an alignment.", nameof(alignmentId));
            profile.Name = name;
            profile.AlignmentId = alignmentId;
            profile.Layer = ((LayerTableRecord)layerId.GetObject(OpenMode.ForRead)).Name;
            profile.StyleId = styleId;
            profile.LabelSetId = labelSetId;
            var modelSpace = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(alignmentId.Database).GetObject(OpenMode.ForWrite);
            return modelSpace.AppendEntity(profile);
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            entities.Add((ProfileEntity)child);
        }
    }
}
