// Stand-in for the CAD host's annotation scale (Autodesk.AutoCAD.DatabaseServices.AnnotationScale).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AnnotationScale : ObjectContext
    {
        public AnnotationScale() { }
    }
}
