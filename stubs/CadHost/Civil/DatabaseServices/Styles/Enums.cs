// Stand-in for the civil layer's style enumerations (Autodesk.Civil.DatabaseServices.Styles).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    /// The native type of a subassembly parameter; part 018 reports Long as 2.
    public enum AeccParamType
    {
        Long = 2,
    }
}
