// Stand-in for the CAD host's architecture layer: a profile definition (a named shape).
namespace Autodesk.Aec.DatabaseServices
{
    public class ProfileDefinition : DictionaryRecord
    {
    }
}
