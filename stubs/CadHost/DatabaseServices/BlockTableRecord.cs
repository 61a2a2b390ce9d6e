// Stand-in for the CAD host's block definition (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord):
// a named list of entities; model and paper space are the two layout blocks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";

        private readonly List<Entity> entities = new List<Entity>();

        public Autodesk.AutoCAD.Geometry.Point3d Origin { get; set; }

        public bool IsLayout =>
            Name != null && (Name.StartsWith(ModelSpace, StringComparison.OrdinalIgnoreCase) || Name.StartsWith(PaperSpace, StringComparison.OrdinalIgnoreCase));

        public ObjectId AppendEntity(Entity entity)
        {
            // An entity that is already in a database is accepted as it is, whereas the host's
            // AppendEntity throws an already-in-database error.
            if (entity.Database == null)
                Database.AddObject(entity);
            Own(entity);
            return entity.ObjectId;
        }

        public BlockTableRecordEnumerator GetEnumerator() => new BlockTableRecordEnumerator(entities.Where(e => !e.IsErased).Select(e => e.ObjectId).ToList());
        IEnumerator<ObjectId> IEnumerable<ObjectId>.GetEnumerator() => GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override void Own(DBObject child)
        {
            base.Own(child);
            entities.Add((Entity)child);
        }
    }
}
