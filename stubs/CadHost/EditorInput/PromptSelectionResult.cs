// Stand-in for the CAD host's selection prompt result (Autodesk.AutoCAD.EditorInput.PromptSelectionResult).
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }
}
