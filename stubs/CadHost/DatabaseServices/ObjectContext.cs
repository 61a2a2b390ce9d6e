// Stand-in for the CAD host's object context (Autodesk.AutoCAD.DatabaseServices.ObjectContext): a
// named context, such as an annotation scale, that objects may carry.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class ObjectContext
    {
        public string Name { get; set; }
        public string CollectionName { get; internal set; }
    }
}
