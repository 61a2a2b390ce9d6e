// Stand-in for the civil layer's native AeccDbPressurePartProfileLabel, which the wrappers of part 005 only hold and cast by
// pointer.
namespace Autodesk.Civil
{
    public struct AeccDbPressurePartProfileLabel
    {
    }
}
