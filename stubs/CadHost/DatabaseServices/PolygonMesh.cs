// Stand-in for the CAD host's polygon mesh (Autodesk.AutoCAD.DatabaseServices.PolygonMesh): an M by N
// grid of vertices; it enumerates the ids of the PolygonMeshVertex objects it owns (owner= in the
// drawing file), in order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PolygonMesh : Entity, IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            IEnumerable<ObjectId> ids = Database == null ? Enumerable.Empty<ObjectId>() :
                Database.Objects.OfType<Vertex>().Where(v => !v.IsErased && v.OwnerId == ObjectId).Select(v => v.ObjectId);
            return ids.ToList().GetEnumerator();
        }
    }
}
