// Stand-in for the CAD host's id list (Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectIdCollection : Collection<ObjectId>
    {
        public ObjectIdCollection() { }

        public ObjectIdCollection(ObjectId[] values) : base(new List<ObjectId>(values)) { }
    }
}
