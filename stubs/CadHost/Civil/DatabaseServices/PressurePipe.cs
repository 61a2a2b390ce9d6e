// Stand-in for the civil layer's pressure pipe (Autodesk.Civil.DatabaseServices.PressurePipe): a
// straight pipe and the profile views it is drawn in.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class PressurePipe : PressurePart
    {
        public Point3d Start { get; set; }
        public Point3d End { get; set; }
        public List<ObjectId> ProfileViewIds { get; set; } = new List<ObjectId>();

        protected override IList<Point3d> Vertices => new[] { Start, End };

        public void AddToProfileView(ObjectId profileViewId)
        {
            if (!(profileViewId.IsValid && profileViewId.GetObject(OpenMode.ForRead) is ProfileView))
                throw new ArgumentException("Not a profile view.", nameof(profileViewId));
            if (!ProfileViewIds.Contains(profileViewId))
                ProfileViewIds.Add(profileViewId);
        }
    }
}
