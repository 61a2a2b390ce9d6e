// Stand-in for the CAD host's architecture layer: an object id together with the path of block
// references it is reached through (empty for an object that isn't nested).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class ObjectId
    {
        public ObjectId(Autodesk.AutoCAD.DatabaseServices.ObjectId id) : this(id, new ObjectIdCollection()) { }

        public ObjectId(Autodesk.AutoCAD.DatabaseServices.ObjectId id, ObjectIdCollection blockRefPath)
        {
            Id = id;
            BlockRefPath = blockRefPath;
        }

        public Autodesk.AutoCAD.DatabaseServices.ObjectId Id { get; private set; }
        public ObjectIdCollection BlockRefPath { get; private set; }

        public override bool Equals(object obj)
        {
            ObjectId other = obj as ObjectId;
            if (other == null || other.Id != Id || other.BlockRefPath.Count != BlockRefPath.Count)
                return false;
            for (int i = 0; i < BlockRefPath.Count; i++)
            {
                if (other.BlockRefPath[i] != BlockRefPath[i])
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id.ToString();
        }
    }
}
