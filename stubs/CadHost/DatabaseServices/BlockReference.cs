// Stand-in for the CAD host's block insert (Autodesk.AutoCAD.DatabaseServices.BlockReference).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockReference : Entity
    {
        public BlockReference() { }

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }

        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public ObjectId BlockTableRecord { get; set; }

        public string Name => (BlockTableRecord.Target as BlockTableRecord)?.Name;

        /// The stand-in has no dynamic blocks: each insert is of its own block definition.
        public bool IsDynamicBlock => false;
        public ObjectId DynamicBlockTableRecord => BlockTableRecord;
    }
}
