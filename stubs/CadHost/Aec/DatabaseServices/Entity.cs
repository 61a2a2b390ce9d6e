// Stand-in for the CAD host's architecture layer: its entities, with the materials of their
// components (ComponentNames and, by the same index, ComponentMaterials: MaterialDefinition ids).
using System.Collections.Generic;

namespace Autodesk.Aec.DatabaseServices
{
    public abstract class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public List<string> ComponentNames { get; set; }
        public List<Autodesk.AutoCAD.DatabaseServices.ObjectId> ComponentMaterials { get; set; }
    }
}
