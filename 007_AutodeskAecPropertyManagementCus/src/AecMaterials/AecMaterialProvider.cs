using System;
using System.Collections;

using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.PropertyManagement.Interop.Base;
using Autodesk.Aec.Arch.PropertyManagement.Interop;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AecMaterials
{
    /// <summary>
    /// The materials of the components of one or two architecture entities: one AecMaterialDescriptor
    /// per component name, with a slot for each object.
    /// </summary>
    public class AecMaterialProvider : SimplePropertyProvider
    {
        public AecMaterialProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(parentProvider)
        {
            ClassType = typeof(Autodesk.Aec.DatabaseServices.MaterialDefinition);
            LocalName = new LocalizableString(StringResourceManager.Material);
            Name = LocalName.LocalText;
            // With a parent provider, each object is paired with the parent's object properties at
            // the same index.
            if (ParentProvider != null)
            {
                m_objProps1 = new SimpleObjectProperties(obj1, ParentProvider.objectPropertiesAt(0));
                m_objProps2 = new SimpleObjectProperties(obj2, ParentProvider.objectPropertiesAt(1));
            }
            else
            {
                m_objProps1 = new SimpleObjectProperties(obj1);
                m_objProps2 = new SimpleObjectProperties(obj2);
                transferCommonProperties();
            }
        }

        /// <summary>
        /// Builds the descriptors once, from the materials of both objects; both objects share the
        /// list.
        /// </summary>
        public override bool collectPropertyDescriptors()
        {
            if (m_objProps1.PropertyDescriptors != null)
                return true;

            ArrayList descriptors = new ArrayList();
            addMaterials(ObjectIndex.PRIMARY, m_objProps1.TargetObject, descriptors);
            addMaterials(ObjectIndex.SECONDARY, m_objProps2.TargetObject, descriptors);
            ((SimpleObjectProperties)m_objProps1).PropertyDescriptors = descriptors;
            ((SimpleObjectProperties)m_objProps2).PropertyDescriptors = descriptors;
            return true;
        }

        /// <summary>
        /// A component whose name a descriptor already holds for the other object joins that
        /// descriptor; any other gets a new one.
        /// </summary>
        private void addMaterials(ObjectIndex index, object targetObject, ArrayList descriptors)
        {
            Autodesk.Aec.DatabaseServices.Entity entity = targetObject as Autodesk.Aec.DatabaseServices.Entity;
            if (null == entity)
                return;

            foreach (ResolvedMaterial material in MaterialResolver.GetResolvedMaterials(entity))
            {
                AecMaterialDescriptor descriptor = null;
                foreach (AecMaterialDescriptor existing in descriptors)
                {
                    if (existing.handlesMaterial(material, (int)index))
                    {
                        descriptor = existing;
                        break;
                    }
                }
                if (null == descriptor)
                {
                    descriptor = new AecMaterialDescriptor(material, ObjectCount);
                    descriptors.Add(descriptor);
                }
                descriptor.add((int)index, material, targetObject);
            }
        }
    }
}
