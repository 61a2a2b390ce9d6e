// Stand-in for the CAD host's distance prompt options (Autodesk.AutoCAD.EditorInput.PromptDistanceOptions).
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptDistanceOptions : PromptOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }

        /// Whether a distance between two points leaves their elevations out.
        public bool Only2d { get; set; }
    }
}
