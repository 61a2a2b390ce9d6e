using System;

using Autodesk.Aec.PropertyManagement.Interop.Base;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AecMaterials
{
    /// <summary>
    /// One slot of an AecMaterialDescriptor: the material a component resolved to, and the object it
    /// belongs to.
    /// </summary>
    public class MaterialDescriptorInfo
    {
        private ResolvedMaterial m_material;
        private object m_targetObject;

        /// <summary>An empty slot: no material and no object.</summary>
        public MaterialDescriptorInfo() {}

        public MaterialDescriptorInfo(ResolvedMaterial material, object targetObject)
        {
            m_material = material;
            m_targetObject = targetObject;
        }

        public ResolvedMaterial Material { get { return m_material; } }
        public object TargetObject { get { return m_targetObject; } }

        /// <summary>True when obj is the object this slot belongs to.</summary>
        public bool handlesObject(object obj)
        {
            return null != m_targetObject && m_targetObject.Equals(obj);
        }
    }
}
