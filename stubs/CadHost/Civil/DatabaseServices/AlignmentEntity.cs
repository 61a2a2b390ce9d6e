// Stand-in for the civil layer's alignment entity (Autodesk.Civil.DatabaseServices.AlignmentEntity):
// one piece of an alignment, made of sub-entities. Here it is an object its alignment owns in the
// drawing file.
namespace Autodesk.Civil.DatabaseServices
{
    public abstract class AlignmentEntity : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        internal abstract AlignmentSubEntity[] SubEntities { get; }

        public int SubEntityCount => SubEntities.Length;

        public AlignmentSubEntity this[int index] => SubEntities[index];
    }
}
