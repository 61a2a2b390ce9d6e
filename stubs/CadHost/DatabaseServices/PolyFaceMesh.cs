// Stand-in for the CAD host's polyface mesh (Autodesk.AutoCAD.DatabaseServices.PolyFaceMesh): it
// enumerates the ids of its sub-entities, the PolyFaceMeshVertex and FaceRecord objects it owns
// (owner= in the drawing file), in order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PolyFaceMesh : Entity, IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            IEnumerable<ObjectId> ids = Database == null ? Enumerable.Empty<ObjectId>() :
                Database.Objects.OfType<Vertex>().Where(v => !v.IsErased && v.OwnerId == ObjectId).Select(v => v.ObjectId);
            return ids.ToList().GetEnumerator();
        }
    }
}
