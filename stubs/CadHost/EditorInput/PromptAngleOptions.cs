// Stand-in for the CAD host's angle prompt options (Autodesk.AutoCAD.EditorInput.PromptAngleOptions).
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptAngleOptions : PromptOptions
    {
        public PromptAngleOptions(string message) : base(message) { }
    }
}
