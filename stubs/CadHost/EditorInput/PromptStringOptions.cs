// Stand-in for the CAD host's string prompt options (Autodesk.AutoCAD.EditorInput.PromptStringOptions).
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }

        public bool AllowSpaces { get; set; }
    }
}
