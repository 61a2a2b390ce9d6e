// Stand-in for the CAD host's property-management framework: the properties a type declares.

namespace Autodesk.Aec.PropertyManagement
{
    /// <summary>The properties that type T declares, as its ClassDescriptor lists them.</summary>
    public class _GGenericObjectProperties<T> : _GSimpleObjectProperties<T>
    {
        public _GGenericObjectProperties(object obj) : base(obj) { }
        public _GGenericObjectProperties(object obj, IObjectProperties parent) : base(obj, parent) { }

        protected override string getLocalString()
        {
            return PropertyUtilities.loadClassDescriptor(typeof(T)).LocalName.LocalText;
        }

        protected override void addPropertyDescriptors()
        {
            m_properties.AddRange(PropertyUtilities.loadClassDescriptor(typeof(T)).LocalizableProperties);
        }
    }
}
