// Stand-in for the CAD host's COM interface of a hatch (Autodesk.AutoCAD.Interop.Common.AcadHatch):
// Origin as an array of two numbers, the gradient's colors, whether the gradient is centered, and
// a loop's boundary objects as an array.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadHatch
    {
        object Origin { get; }
        object GradientColor1 { get; }
        object GradientColor2 { get; }
        bool GradientCentered { get; }
        void GetLoopAt(int index, out object loop);
    }
}
