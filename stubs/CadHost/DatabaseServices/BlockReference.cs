// Stand-in for the CAD host's block insert (Autodesk.AutoCAD.DatabaseServices.BlockReference). Its
// attributes are the AttributeReference objects it owns. A civil object explodes into an insert of
// the anonymous block it is drawn with, which explodes in turn into those pieces; an insert of one
// of the drawing's own blocks doesn't break up here.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockReference : Entity
    {
        private readonly List<AttributeReference> attributes = new List<AttributeReference>();
        private readonly List<Entity> anonymousBlock;

        public BlockReference() { }

        /// An insert at the origin of an anonymous block made of the given pieces.
        internal BlockReference(IEnumerable<Entity> pieces)
        {
            anonymousBlock = new List<Entity>(pieces);
        }

        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public ObjectId BlockTableRecord { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1.0);

        public string Name => anonymousBlock != null ? "*U" : (BlockTableRecord.Target as BlockTableRecord)?.Name;

        public AttributeCollection AttributeCollection => new AttributeCollection(attributes);

        public override void Explode(DBObjectCollection entitySet)
        {
            if (anonymousBlock == null)
                base.Explode(entitySet);
            else
                foreach (Entity piece in anonymousBlock)
                    entitySet.Add(piece);
        }

        internal override void Own(DBObject child)
        {
            base.Own(child);
            attributes.Add((AttributeReference)child);
        }

        /// The stand-in has no dynamic blocks: each insert is of its own block definition.
        public bool IsDynamicBlock => false;
        public ObjectId DynamicBlockTableRecord => BlockTableRecord;
    }
}
