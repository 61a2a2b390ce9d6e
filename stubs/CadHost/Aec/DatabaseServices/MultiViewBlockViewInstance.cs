// Stand-in for the CAD host's architecture layer: one view of a multi-view block reference: the
// view block it shows, and that block's offset, rotation and scale in the reference.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.DatabaseServices
{
    public class MultiViewBlockViewInstance : DBObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ViewId { get; set; }
        public Vector3d Offset { get; set; }
        public double Rotation { get; set; }
    }
}
