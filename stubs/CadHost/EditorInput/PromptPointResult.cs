// Stand-in for the CAD host's point prompt result (Autodesk.AutoCAD.EditorInput.PromptPointResult).
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status, null) { Value = value; }

        public Point3d Value { get; }
    }
}
