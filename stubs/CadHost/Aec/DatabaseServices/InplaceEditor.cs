// Stand-in for the CAD host's architecture layer: an in-place editor, present in the drawing while an
// entity (EntityId) is edited in place; its edit entities name it as their EditorId.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.DatabaseServices
{
    public class InplaceEditor : DBObject
    {
        public Autodesk.AutoCAD.DatabaseServices.ObjectId EntityId { get; set; }
    }
}
