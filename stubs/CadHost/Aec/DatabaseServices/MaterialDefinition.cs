// Stand-in for the CAD host's architecture layer: a material definition (a named style).
namespace Autodesk.Aec.DatabaseServices
{
    public class MaterialDefinition : DictionaryRecord
    {
    }
}
