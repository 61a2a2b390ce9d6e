// Stand-in for the CAD host's prompt options base (Autodesk.AutoCAD.EditorInput.PromptOptions).
namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }

        public string Message { get; set; }
    }
}
