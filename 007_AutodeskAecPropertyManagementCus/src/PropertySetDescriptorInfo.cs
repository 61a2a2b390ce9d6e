using System;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// One slot of a PropertySetDescriptor: the property definition read (its Id, -1 for an empty
    /// slot), the property set it is read from, the object that holds the set and the object the
    /// values are read for. The definition's settings are copied when the slot is made.
    /// </summary>
    public class PropertySetDescriptorInfo
    {
        private int m_id = -1;
        private bool m_isAutomatic;
        private bool m_isVisible;
        private Autodesk.AutoCAD.DatabaseServices.ObjectId m_formatId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        private Autodesk.AutoCAD.DatabaseServices.ObjectId m_propSetId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        private object m_setOwner;
        private object m_targetObject;

        /// <summary>
        /// An empty slot: no definition, no property set, not visible.
        /// </summary>
        public PropertySetDescriptorInfo() {}

        public PropertySetDescriptorInfo(Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition propDef, Autodesk.AutoCAD.DatabaseServices.ObjectId propSetId, object setOwner, object targetObject)
        {
            m_id = propDef.Id;
            m_isAutomatic = propDef.Automatic;
            m_isVisible = propDef.IsVisible;
            m_formatId = propDef.FormatId;
            m_propSetId = propSetId;
            m_setOwner = setOwner;
            m_targetObject = targetObject;
        }

        public int Id { get { return m_id; } }
        public bool IsAutomatic { get { return m_isAutomatic; } }
        public bool IsVisible { get { return m_isVisible; } }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId FormatId { get { return m_formatId; } }
        public Autodesk.AutoCAD.DatabaseServices.ObjectId PropertySet { get { return m_propSetId; } }
        public object TargetObject { get { return m_targetObject; } }

        /// <summary>
        /// True when obj is the object that holds this slot's set, or the object it is read for.
        /// </summary>
        public bool handlesObject(object obj)
        {
            return (null != m_setOwner && m_setOwner.Equals(obj)) ||
                   (null != m_targetObject && m_targetObject.Equals(obj));
        }
    }
}
