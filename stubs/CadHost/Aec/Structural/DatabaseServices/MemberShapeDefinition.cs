// Stand-in for the CAD host's architecture layer: a structural member shape (a named section).
namespace Autodesk.Aec.Structural.DatabaseServices
{
    public class MemberShapeDefinition : Autodesk.Aec.DatabaseServices.DictionaryRecord
    {
    }
}
