// Stand-in for the CAD host's property-management framework: the name of a class and the public
// properties it declares, one PropertyDescriptor each, read from the class itself.
using System;
using System.Collections;
using System.Reflection;

namespace Autodesk.Aec.PropertyManagement
{
    public class ClassDescriptor
    {
        private ArrayList m_properties = new ArrayList();

        public ClassDescriptor(Type type)
        {
            ClassType = type;
            LocalName = new LocalizableString(type.Name);
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                    m_properties.Add(new PropertyDescriptor(property));
            }
        }

        public Type ClassType { get; private set; }
        public LocalizableString LocalName { get; private set; }
        public ArrayList LocalizableProperties { get { return m_properties; } }

        /// <summary>Index of the property of that name in LocalizableProperties, or -1.</summary>
        public int findLocalizableMember(string name)
        {
            for (int i = 0; i < m_properties.Count; i++)
            {
                if (((PropertyDescriptor)m_properties[i]).Name == name)
                    return i;
            }
            return -1;
        }
    }
}
