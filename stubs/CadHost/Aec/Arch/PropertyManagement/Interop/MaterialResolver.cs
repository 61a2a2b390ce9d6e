// Stand-in for the CAD host's architecture layer: resolves the materials of an entity's components.
using System.Collections.Generic;
using Autodesk.Aec.PropertyManagement.Interop.Base;

namespace Autodesk.Aec.Arch.PropertyManagement.Interop
{
    public static class MaterialResolver
    {
        /// <summary>One resolved material per component the entity names, in order.</summary>
        public static List<ResolvedMaterial> GetResolvedMaterials(Autodesk.Aec.DatabaseServices.Entity entity)
        {
            List<ResolvedMaterial> materials = new List<ResolvedMaterial>();
            if (entity.ComponentNames == null)
                return materials;
            for (int i = 0; i < entity.ComponentNames.Count; i++)
            {
                Autodesk.AutoCAD.DatabaseServices.ObjectId materialId = entity.ComponentMaterials != null && i < entity.ComponentMaterials.Count
                    ? entity.ComponentMaterials[i] : Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
                materials.Add(new ResolvedMaterial(entity.ComponentNames[i], i, materialId));
            }
            return materials;
        }
    }
}
