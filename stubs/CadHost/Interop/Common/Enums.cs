// Stand-in for the CAD host's COM interface enums (Autodesk.AutoCAD.Interop.Common).
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcLeaderType
    {
        acLineNoArrow = 0,
        acSplineNoArrow = 1,
        acLineWithArrow = 2,
        acSplineWithArrow = 3
    }

    public enum AcDimArrowheadType
    {
        acArrowDefault = 0
    }
}
