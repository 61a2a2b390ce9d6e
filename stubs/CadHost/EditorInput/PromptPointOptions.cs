// Stand-in for the CAD host's point prompt options (Autodesk.AutoCAD.EditorInput.PromptPointOptions).
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }
}
