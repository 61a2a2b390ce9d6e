// Stand-in for the CAD host's entity prompt result (Autodesk.AutoCAD.EditorInput.PromptEntityResult).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id) : base(status, null) { ObjectId = id; }

        public ObjectId ObjectId { get; }
    }
}
