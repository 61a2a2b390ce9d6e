// Stand-in for the CAD host's number prompt result (Autodesk.AutoCAD.EditorInput.PromptDoubleResult).
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value) : base(status, null) { Value = value; }

        public double Value { get; }
    }
}
