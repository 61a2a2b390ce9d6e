// Stand-in for the civil point groups of a drawing (Autodesk.Civil.DatabaseServices.PointGroupCollection).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public sealed class PointGroupCollection : IEnumerable<ObjectId>
    {
        private readonly Database database;

        internal PointGroupCollection(Database database) { this.database = database; }

        public int Count => Ids().Count();

        public IEnumerator<ObjectId> GetEnumerator() => Ids().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private List<ObjectId> Ids() => database.Objects.Where(o => !o.IsErased && o is PointGroup).Select(o => o.ObjectId).ToList();
    }
}
