using System;
using System.Collections;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Object properties for all the property sets of one object. Its descriptors are set by
    /// PropertySetsProvider, one PropertySetsDescriptor per set, and its values are the per-set
    /// providers that PropertySetsProvider stores with setValue.
    /// </summary>
    public class PropertySetsObjectProperties : SimpleObjectProperties
    {
        public PropertySetsObjectProperties(object obj) : base(obj)
        {
            initialize();
        }

        public PropertySetsObjectProperties(object obj, Autodesk.Aec.PropertyManagement.IObjectProperties parent) : base(obj, parent)
        {
            initialize();
        }

        void initialize()
        {
            ClassType = typeof(Autodesk.Aec.PropertyData.DatabaseServices.PropertySet);
        }

        /// <summary>
        /// Stores the value of a descriptor, replacing one stored before.
        /// </summary>
        public void setValue(PropertySetsDescriptor propDesc, object objValue)
        {
            m_propValues[propDesc] = objValue;
        }
    }
}
