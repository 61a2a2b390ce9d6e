// Stand-in for the civil layer's native corridor (Autodesk.Civil.DatabaseServices.Native.AeccDbCorridor),
// which part 018 only passes by pointer.
namespace Autodesk.Civil.DatabaseServices.Native
{
    public struct AeccDbCorridor
    {
    }
}
