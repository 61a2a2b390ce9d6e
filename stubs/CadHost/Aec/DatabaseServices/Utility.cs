// Stand-in for the CAD host's architecture layer: utilities for drawing entities.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public static class Utility
    {
        /// <summary>
        /// Whether the entity bounds spaces automatically: the setting of the SpaceBoundary it owns,
        /// or of the first block reference of the path that owns one; Default when none does.
        /// </summary>
        public static void GetAutomaticallyBoundSpaces(DBObject obj, ObjectIdCollection blockRefPath, out AutomaticSpaceBoundary boundSpaces)
        {
            boundSpaces = AutomaticSpaceBoundary.Default;
            if (obj.Database == null)
                return;
            var owners = new System.Collections.Generic.List<Autodesk.AutoCAD.DatabaseServices.ObjectId> { obj.ObjectId };
            if (blockRefPath != null)
                owners.AddRange(blockRefPath);
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId owner in owners)
            {
                SpaceBoundary boundary = obj.Database.Objects.OfType<SpaceBoundary>().FirstOrDefault(b => !b.IsErased && b.OwnerId == owner);
                if (boundary != null)
                {
                    boundSpaces = boundary.Bounding;
                    return;
                }
            }
        }
    }
}
