// Stand-in for small enumerations of the CAD host's editor API (Autodesk.AutoCAD.EditorInput).
namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        None = 5000,
        Modeless = 5027,
        Other = 5028,
        OK = 5100,
        Keyword = -5005,
        Cancel = -5002,
        Error = -5001
    }
}
