// Stand-in for the CAD host's property-management framework: a provider of the properties that a
// type declares (geometry values, curves), for objects of the type and of types derived from it.

namespace Autodesk.Aec.PropertyManagement
{
    /// <summary>A provider of the properties that type T declares.</summary>
    public class _GGenericPropertyProvider<T> : _GSimplePropertyProvider<_GGenericObjectProperties<T>, T>
    {
        public _GGenericPropertyProvider() : base(true) { }

        public _GGenericPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, true, true) { }

        protected override string getLocalString()
        {
            return PropertyUtilities.loadClassDescriptor(typeof(T)).LocalName.LocalText;
        }
    }
}
