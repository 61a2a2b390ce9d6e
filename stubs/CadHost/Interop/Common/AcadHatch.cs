// Stand-in for the CAD host's COM interface of a hatch (Autodesk.AutoCAD.Interop.Common.AcadHatch):
// Origin as an array of two numbers, the gradient's colors, and whether the gradient is centered.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadHatch
    {
        object Origin { get; }
        object GradientColor1 { get; }
        object GradientColor2 { get; }
        bool GradientCentered { get; }
    }
}
