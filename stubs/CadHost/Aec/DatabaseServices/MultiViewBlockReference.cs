// Stand-in for the CAD host's architecture layer: a multi-view block reference. Its view instances
// are the MultiViewBlockViewInstance objects it owns (owner= in the drawing file).
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class MultiViewBlockReference : BlockReference
    {
        /// <summary>Offset of the location at the current annotation scale.</summary>
        public Vector3d ScaleDependentOffset { get; set; }

        public MultiViewBlockViewInstanceCollection ViewInstances
        {
            get
            {
                MultiViewBlockViewInstanceCollection instances = new MultiViewBlockViewInstanceCollection();
                if (Database != null)
                    instances.AddRange(Database.Objects.OfType<MultiViewBlockViewInstance>().Where(i => !i.IsErased && i.OwnerId == ObjectId));
                return instances;
            }
        }
    }
}
