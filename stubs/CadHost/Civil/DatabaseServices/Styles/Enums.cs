// Stand-in for small enumerations of the civil layer's style API (Autodesk.Civil.DatabaseServices.Styles).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProfileDisplayStyleProfileType
    {
        Proposed = 4
    }

    /// The native type of a subassembly parameter; part 018 reports Long as 2.
    public enum AeccParamType
    {
        Long = 2,
    }
}
