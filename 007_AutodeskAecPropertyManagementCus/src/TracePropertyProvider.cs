/*
 * Shows the points of a Trace entity as one Vertices property. TraceObjectProperties builds that
 * property from the generic short vertices descriptor, TracePropertyProvider wraps the list for a
 * pair of Trace objects, and TracePropertyProviderFactory registers the provider with
 * type-specific behavior. The properties and the provider share the IDS_OPM_TRACE_NAME resource,
 * so both carry the same caption.
 */
using Autodesk.Aec;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class TraceObjectProperties : _GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.Trace>
    {
        internal enum Constants : int
        {
            IDS_OPM_TRACE_NAME = 315
        }

        public TraceObjectProperties()
            : base()
        { }
        public TraceObjectProperties(object obj)
            : base(obj)
        { }
        public TraceObjectProperties(object obj, IObjectProperties parent)
            : base(obj, parent)
        { }

        protected override string getLocalString()
        {
            LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APMW, (int)Constants.IDS_OPM_TRACE_NAME);
            return localstring.LocalText;
        }

        protected override void addPropertyDescriptors()
        {
            // The descriptor is set to read vertices through the method named GetPointAt, and its
            // display name wraps the shared Vertices string in a LocalizableString.
            _GGetVerticesPropertyDescriptorShort<Autodesk.AutoCAD.DatabaseServices.Trace> enumerableProperty = new _GGetVerticesPropertyDescriptorShort<Autodesk.AutoCAD.DatabaseServices.Trace>("Vertices", new LocalizableString(StringResourceManager.Vertices));
            enumerableProperty.MethodGet = "GetPointAt";

            m_properties.Add(enumerableProperty);
        }
    }

    public class TracePropertyProvider : _GSimplePropertyProvider<TraceObjectProperties, Autodesk.AutoCAD.DatabaseServices.Trace>
    {
        public TracePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider) { }
        public TracePropertyProvider() : base() { }

        protected override string getLocalString()
        {
            LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APMW, (int)TraceObjectProperties.Constants.IDS_OPM_TRACE_NAME);
            return localstring.LocalText;
        }
    }

    public class TracePropertyProviderFactory : _GPropertyProviderFactory<TracePropertyProvider, Autodesk.AutoCAD.DatabaseServices.Trace>
    {
        public TracePropertyProviderFactory()
            : base(PropertyCollectionBehaviorType.TypeSpecific)
        { }
    }
}
