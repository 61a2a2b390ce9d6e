// Stand-in for the native string type of the civil layer (AecRmCString), which part 018 only passes by
// pointer.
namespace Autodesk.Civil
{
    public struct AecRmCString
    {
    }
}
