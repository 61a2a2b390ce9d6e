using System;
using System.Collections;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec;

using Autodesk.Aec.PropertyManagement.Interop.Base;
using Autodesk.Aec.Arch.PropertyManagement.Interop;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AecMaterials
{
    /// <summary>
    /// Descriptor for materials so only the property editor can
    /// use it.
    /// 
    /// *** Do not cache CustomMaterial object as it will disrupt normal
    /// operation. ***
    /// 
    /// </summary>
    public class AecMaterialDescriptor :
                    SimplePropertyDescriptor,
                    IPropertyValueProvider
    {
        #region Member Variables

	    /// <summary>Collection of info about supported materials</summary>
        private ArrayList m_info;

        #endregion

        #region Constructors

	    /// <summary> Standard CTOR</summary>
        protected AecMaterialDescriptor()
        {
            // A descriptor built this way has the generic material name and no slots until some
            // are added.
            initialize(StringResourceManager.Material);
        }

	    /// <summary>
	    /// A factory method to produce Material Descriptors.  The count specifies
	    /// how many similar material descriptors the component should expect.  
	    /// This varies based on the component type.
	    /// </summary>
	    /// <param name="material">The material to base this descriptor on</param>
	    /// <param name="count">The number of parts in this material</param>
        public AecMaterialDescriptor(ResolvedMaterial material, int count)
        {
            if (material == null) throw new System.ArgumentNullException("material");
            // A count of zero is accepted and gives a descriptor with no slots; getValue then
            // throws for any index.
            if (count < 0) throw new System.ArgumentOutOfRangeException("count");

            initialize(material.ComponentName);
            // One empty slot is made per part. add later fills a slot at the same index.
            for (int i = 0; i < count; i++)
                m_info.Add(new MaterialDescriptorInfo());
        }

        /// <summary>standard initialization per multiple CTORs</summary>
        private void initialize(string propertyName)
        {
            Name = propertyName;
            DisplayName = Name;
            Description = Name;

            //set to editortype material
            EditorType =
                    Enum.GetName(
                            typeof(UserInterfaceEditorType),
                            UserInterfaceEditorType.MATERIAL_EDITORTYPE);

            //returntype is string, points to a material name in the StyleManager
            ReturnType = typeof(string).FullName;

            // make sure that this class is used as the value provider
            ValueProvider = this;

            // initialize the info collection
            m_info = new ArrayList();
        }

        #endregion

        public object getPropertyValue(object obj)
        {
            // A negative index means that no slot handles obj and that obj is not a usable number.
            int index = indexOf(obj);
            if (index < 0 || index >= m_info.Count)
                return null;

            MaterialDescriptorInfo info = m_info[index] as MaterialDescriptorInfo;
            // A new CustomMaterial is built on every call, so no instance is kept between calls.
            CustomMaterial result = new CustomMaterial(info);
            return result;
        }
        

        /// <summary>Do we accept this material type?</summary>
	    /// <param name="material">The material</param>
	    /// <param name="index">The material index</param>
        public bool handlesMaterial(ResolvedMaterial material, int index)
        {
            // True when some slot already holds a material with the same component name while the
            // value at index is still null.
            foreach (MaterialDescriptorInfo info in m_info)
            {
                // did we already add a valid material to this type?
                if (info.Material != null &&
                    info.Material.ComponentName == material.ComponentName)
                {
                    object value = null;
                    getValue(index, ref value);
                    if (value == null)
                        return true;
                }
            }
            return false;
        }

        /// <summary>add a material to this type at index</summary>
        public void add(int index, ResolvedMaterial material, object targetObject)
        {
            // we only support multi materials (?) so far
            m_info[index] = new MaterialDescriptorInfo(material, targetObject);
        }

        /// <summary>Added as the getPropertyValue returns a different type</summary>
        public void getValue(int index, ref object value)
        {
            // Valid indexes run from 0 to one less than the number of slots made by the
            // constructor.
            if (index < 0 || index >= m_info.Count)
                throw new System.ArgumentOutOfRangeException();
            MaterialDescriptorInfo info = m_info[index] as MaterialDescriptorInfo;
            value = getValueAt(info);
        }

        /// <summary>Do we support working on this object?</summary>
	    /// <param name="obj">ObjectId of the region</param>
	    /// <returns>
	    /// If object is a MultiMat &gt; -1 and its in range, 
	    /// If not MultiMat &lt;-1 and overall number of materials is set, 
	    /// Else -1
	    /// </returns>
        protected int indexOf(object obj)
        {
            int value = -1;
            // cannot get info from a null object
            if (obj != null)
            {
                for (int i = 0; i < m_info.Count; i++)
                {
                    MaterialDescriptorInfo info =
                                m_info[i] as MaterialDescriptorInfo;
                    // Slots are searched first, and the first slot whose info handles obj wins.
                    if (info.handlesObject(obj))
                        return i;
                }

                // check for material id, this value is direct representation
                // of index if 'not' a multimat
                try
                {
                    // Only InvalidCastException is caught and leaves -1. A non-numeric string
                    // raises FormatException and an out-of-range number raises OverflowException,
                    // and both reach the caller.
                    value = Convert.ToInt32(obj);
                }
                catch (InvalidCastException)
                { }
            }
            return value;
        }
        
        /// <summary>Get the object value at the specified index</summary>
	    /// <param name="info">The particular descriptor object</param>
	    /// <returns>The (sub) material objectid</returns>
        protected object getValueAt(MaterialDescriptorInfo info)
        {
            // A slot with no material, or with a ComponentId of -1, yields null instead of a
            // material id.
            if (info.Material == null ||
                info.Material.ComponentId == -1)
            {
                return null;
            }
            return info.Material.MaterialId;
        }

    }
}
