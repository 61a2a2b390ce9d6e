// Stand-in for the CAD host's hatch (Autodesk.AutoCAD.DatabaseServices.Hatch): its pattern origin in
// its plane at Elevation, and its gradient's two colors and shift (0: centered). It is its own COM
// face (AcadHatch).
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Hatch : Entity, AcadHatch
    {
        public Point2d Origin { get; set; }
        public double Elevation { get; set; }
        public Color GradientColor1 { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 5);
        public Color GradientColor2 { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 2);
        public double GradientShift { get; set; }

        object AcadHatch.Origin => new double[] { Origin.X, Origin.Y };
        object AcadHatch.GradientColor1 => GradientColor1;
        object AcadHatch.GradientColor2 => GradientColor2;
        bool AcadHatch.GradientCentered => GradientShift == 0;
    }
}
