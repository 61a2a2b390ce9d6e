// Stand-in for the CAD host's property-management framework: a "Type" property whose value is the
// name registered (Add) for the object's class, or for the nearest class it derives from.
using System;
using System.Collections;

namespace Autodesk.Aec.PropertyManagement
{
    public class TypePropertyDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        private Hashtable m_typeNames = new Hashtable();

        public TypePropertyDescriptor(string displayName)
        {
            Name = "Type";
            DisplayName = displayName;
            Description = displayName;
            ReturnType = typeof(string).FullName;
            ValueProvider = this;
        }

        public void Add(Type type, string typeName)
        {
            m_typeNames[type] = typeName;
        }

        public string GetTypeName(Type type)
        {
            return m_typeNames[type] as string;
        }

        public virtual object getPropertyValue(object obj)
        {
            for (Type type = obj == null ? null : obj.GetType(); type != null; type = type.BaseType)
            {
                string typeName = GetTypeName(type);
                if (typeName != null)
                    return typeName;
            }
            return null;
        }
    }
}
