// Stand-in for the CAD host's list of object ids (Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectIdCollection : List<ObjectId>
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
    }
}
