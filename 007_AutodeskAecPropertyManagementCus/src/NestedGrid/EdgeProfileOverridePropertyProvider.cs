/*
 * Exposes NestedGridEdgeProfileOverride objects to the property framework. The object-properties
 * class supplies a localized name plus an edge-path descriptor and a profile-name descriptor. The
 * provider wraps those properties for a pair of objects under a parent provider, and the factory
 * builds providers with Additive collection behavior. A class descriptor loaded once and cached in
 * a static field supplies both the edge-path descriptor and the localized names.
 */
using System;

using Autodesk.Aec.PropertyData;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class EdgeProfileOverrideObjectProperties : _GSimpleObjectProperties<NestedGridEdgeProfileOverride>
    {
        //constructors
        public EdgeProfileOverrideObjectProperties():base(){}
        public EdgeProfileOverrideObjectProperties(object obj):base(obj){}
        public EdgeProfileOverrideObjectProperties(object obj, IObjectProperties parent):base(obj, parent){}

        //necessary overrides
        protected override string getLocalString()
        {
            return CommonClassDescriptor.LocalName.LocalText;
        }

        protected override Boolean useParentName()
        {
            return true;
        }

        protected override void addPropertyDescriptors()
        {
            // The edge-path descriptor is built from the shared class descriptor, while the
            // profile-name descriptor takes no arguments.
            m_properties.Add(new EdgePathDescriptor(CommonClassDescriptor));
            m_properties.Add(new EdgeProfileNameDescriptor());
        }

        public static ClassDescriptor CommonClassDescriptor
        {
            get
            {
                // The descriptor is loaded on the first read and reused on every later one.
                if (s_classDesc == null)
                    s_classDesc = PropertyUtilities.loadClassDescriptor(typeof(NestedGridEdgeProfileOverride));

                return s_classDesc;
            }
        }

        private static ClassDescriptor s_classDesc;
    }

    public class EdgeProfileOverridePropertyProvider : _GSimplePropertyProvider<EdgeProfileOverrideObjectProperties, NestedGridEdgeProfileOverride>
    {
        //Constructor
        public EdgeProfileOverridePropertyProvider(Object obj1, Object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true) { }

        public EdgeProfileOverridePropertyProvider() : base() { }

        protected override string getLocalString()
        {
            // Uses the same cached descriptor as EdgeProfileOverrideObjectProperties, so the
            // provider and its properties show one name.
            return EdgeProfileOverrideObjectProperties.CommonClassDescriptor.LocalName.LocalText;
        }
    }

    public class EdgeProfileOverrideProviderFactory : _GPropertyProviderFactory<EdgeProfileOverridePropertyProvider, NestedGridEdgeProfileOverride>
    {
        //Constructor: Additive --> "block" edit of edge profile overrides
        public EdgeProfileOverrideProviderFactory()
            : base(PropertyCollectionBehaviorType.Additive)
        {
        }
    }
}
