// Stand-in for the civil layer's profile view (Autodesk.Civil.DatabaseServices.ProfileView): the
// graph of an alignment's profiles, placed at Location (the objects projected into it: see Graph). It
// is drawn with the entities the drawing
// file gives as objects it owns, and explodes into an insert of an anonymous block of those pieces.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileView : Graph
    {
        internal override bool IsDrawnWithPieces => true;

        public ObjectId AlignmentId { get; set; }
        public Point3d Location { get; set; }
        public ObjectId BandSetId { get; set; }

        public static ObjectId Create(ObjectId alignmentId, Point3d insertPosition, string profileViewName, ObjectId bandSetId, ObjectId profileViewStyleId)
        {
            if (!(alignmentId.IsValid && alignmentId.GetObject(OpenMode.ForRead) is Alignment))
                throw new ArgumentException("Not an alignment.", nameof(alignmentId));
            var view = new ProfileView
            {
                Name = profileViewName,
                AlignmentId = alignmentId,
                Location = insertPosition,
                BandSetId = bandSetId,
                StyleId = profileViewStyleId,
            };
            var modelSpace = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(alignmentId.Database).GetObject(OpenMode.ForWrite);
            return modelSpace.AppendEntity(view);
        }
    }
}
