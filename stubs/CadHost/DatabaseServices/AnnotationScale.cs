// Stand-in for the CAD host's annotation scale (Autodesk.AutoCAD.DatabaseServices.AnnotationScale).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AnnotationScale : ObjectContext
    {
        public AnnotationScale() { }

        public double PaperUnits { get; set; } = 1;
        public double DrawingUnits { get; set; } = 1;
    }
}
