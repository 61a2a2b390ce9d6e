// Stand-in for the civil layer's native AeccDbPressurePipeSectionLabel, which the wrappers of part 005 only hold and cast by
// pointer.
namespace Autodesk.Civil
{
    public struct AeccDbPressurePipeSectionLabel
    {
    }
}
