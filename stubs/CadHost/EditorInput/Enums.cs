// Stand-in for small enumerations of the CAD host's editor API (Autodesk.AutoCAD.EditorInput).
namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK = 5100,
        Cancel = -5002,
        Error = -5001
    }
}
