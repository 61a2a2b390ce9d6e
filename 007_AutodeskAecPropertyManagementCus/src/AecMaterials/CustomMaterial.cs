using System;

using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AecMaterials
{
    /// <summary>
    /// The material of one component as the property editor shows it: the component's name and the
    /// name of its material definition, read when asked for.
    /// </summary>
    public class CustomMaterial
    {
        private MaterialDescriptorInfo m_info;

        public CustomMaterial(MaterialDescriptorInfo info)
        {
            m_info = info;
        }

        public string ComponentName
        {
            get { return m_info.Material == null ? null : m_info.Material.ComponentName; }
        }

        /// <summary>The material definition's name; null when the component has none.</summary>
        public string MaterialName
        {
            get { return m_info.Material == null ? null : PropertyUtilities.getStyleName(m_info.Material.MaterialId); }
        }

        /// <summary>Two materials are equal when they name the same material definition.</summary>
        public override bool Equals(object obj)
        {
            CustomMaterial other = obj as CustomMaterial;
            if (null == other)
                return false;
            if (null == m_info.Material || null == other.m_info.Material)
                return null == m_info.Material && null == other.m_info.Material;
            return m_info.Material.MaterialId == other.m_info.Material.MaterialId;
        }

        public override int GetHashCode()
        {
            return m_info.Material == null ? 0 : m_info.Material.MaterialId.GetHashCode();
        }

        public override string ToString()
        {
            return MaterialName;
        }
    }
}
