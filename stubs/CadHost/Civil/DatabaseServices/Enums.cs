// Stand-in for small enumerations of the civil layer's database API (Autodesk.Civil.DatabaseServices).
namespace Autodesk.Civil.DatabaseServices
{
    public enum AlignmentSubEntityType
    {
        Line = 1,
        Arc = 2,
        Spiral = 3
    }

    public enum AlignmentSubEntitySpiralType
    {
        Clothoid = 1,
        SingleCenter = 8
    }

    public enum SpiralDirectionType
    {
        Left = 1,
        Right = 2
    }

    public enum ProfileEntityType
    {
        Tangent = 1,
        ParabolaSymmetric = 3,
        ParabolaAsymmetric = 4
    }
}
