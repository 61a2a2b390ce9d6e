// Stand-in for the civil layer's native AeccDbAppurtenanceLabel, which the wrappers of part 005 only hold and cast by
// pointer.
namespace Autodesk.Civil
{
    public struct AeccDbAppurtenanceLabel
    {
    }
}
