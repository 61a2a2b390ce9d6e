// Stand-in for the CAD host's architecture layer: the material one component of an entity resolves
// to: the component's name and index (-1: none) and the material definition's id.
namespace Autodesk.Aec.PropertyManagement.Interop.Base
{
    public class ResolvedMaterial
    {
        public ResolvedMaterial(string componentName, int componentId, Autodesk.AutoCAD.DatabaseServices.ObjectId materialId)
        {
            ComponentName = componentName;
            ComponentId = componentId;
            MaterialId = materialId;
        }

        public string ComponentName { get; private set; }
        public int ComponentId { get; private set; }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId MaterialId { get; private set; }
    }
}
