// Stand-in for the CAD host's property-management framework: a property's name, texts, editor,
// unit and types; its value comes from its value provider, else from the public property of the
// same name on the object.
using System;
using System.Collections;
using System.Reflection;

namespace Autodesk.Aec.PropertyManagement
{
    public class PropertyDescriptor : IPropertyDescriptor
    {
        private PropertyInfo m_property;

        public PropertyDescriptor()
        {
            ExplicitReturnTypes = new ArrayList();
            UsedInCompare = true;
        }

        /// <summary>A descriptor of a public property, as ClassDescriptor lists them.</summary>
        public PropertyDescriptor(PropertyInfo property) : this()
        {
            m_property = property;
            Name = property.Name;
            DisplayName = property.Name;
            Description = property.Name;
            ReturnType = property.PropertyType.FullName;
            EditorType = Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.NONE);
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string EditorType { get; set; }
        public string ReturnType { get; set; }
        public ArrayList ExplicitReturnTypes { get; set; }
        public BuiltinType UnitType { get; set; }
        public CompareType CompareType { get; set; }
        public bool UsedInCompare { get; set; }
        public IPropertyValueProvider ValueProvider { get; set; }

        public object getValue(object obj)
        {
            if (ValueProvider != null)
                return ValueProvider.getPropertyValue(obj);
            if (obj == null)
                return null;
            PropertyInfo property = m_property;
            if (property == null || !property.DeclaringType.IsInstanceOfType(obj))
                property = obj.GetType().GetProperty(Name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || property.GetIndexParameters().Length != 0)
                return null;
            return property.GetValue(obj, null);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The base of the descriptors that providers define themselves.</summary>
    public class SimplePropertyDescriptor : PropertyDescriptor
    {
        public SimplePropertyDescriptor() { }
    }
}
