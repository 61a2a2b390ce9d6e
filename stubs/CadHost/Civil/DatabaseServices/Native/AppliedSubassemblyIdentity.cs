// Stand-in for the civil layer's native identity of an applied subassembly
// (Autodesk.Civil.DatabaseServices.Native.AppliedSubassemblyIdentity), which part 018 only passes by pointer.
namespace Autodesk.Civil.DatabaseServices.Native
{
    public struct AppliedSubassemblyIdentity
    {
    }
}
