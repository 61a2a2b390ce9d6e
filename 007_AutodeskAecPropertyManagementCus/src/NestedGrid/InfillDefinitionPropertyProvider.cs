/*
 * Exposes one nested-grid infill definition to the property editor through two descriptors, its
 * type and its style name. The object properties and the provider both take their display name
 * from one class descriptor, which is loaded once and shared statically.
 */
using System;

using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    /// <summary>
    /// Properties of one nested-grid infill: its type and the name of its style.
    /// </summary>
    public class InfillDefinitionObjectProperties : _GSimpleObjectProperties<NestedGridInfillDefinition>
    {
        //constructors
        public InfillDefinitionObjectProperties():base(){}
        public InfillDefinitionObjectProperties(object obj):base(obj){}
        public InfillDefinitionObjectProperties(object obj, IObjectProperties parent):base(obj, parent){}

        //necessary overrides
        protected override string getLocalString()
        {
            // The shared class descriptor gives the localized name, the same text the provider
            // shows.
            return CommonClassDescriptor.LocalName.LocalText;
        }

        protected override Boolean useParentName()
        {
            return true;
        }

        protected override void addPropertyDescriptors()
        {
            // The entries appear in the order they are added: type first, then style name.
            m_properties.Add(new InfillTypeDescriptor());
            m_properties.Add(new InfillStyleNameDescriptor());
        }

        public static ClassDescriptor CommonClassDescriptor
        {
            get
            {
                // The descriptor is loaded on first access and reused afterwards; a null result is
                // loaded again on the next access.
                if (s_classDesc == null)
                    s_classDesc = PropertyUtilities.loadClassDescriptor(typeof(NestedGridInfillDefinition));

                return s_classDesc;
            }
        }

        private static ClassDescriptor s_classDesc;
    }

    /// <summary>
    /// Takes infills of derived types too, as its factory does.
    /// </summary>
    public class InfillDefinitionPropertyProvider : _GSimplePropertyProvider<InfillDefinitionObjectProperties, NestedGridInfillDefinition>
    {
        //Constructor
        public InfillDefinitionPropertyProvider(Object obj1, Object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, true, true) { }

        /// <summary>
        /// Passes true, like the three-argument constructor, so both ways of building the provider
        /// accept infills the same way.
        /// </summary>
        public InfillDefinitionPropertyProvider() : base(true) { }

        protected override string getLocalString()
        {
            // This reads the same class descriptor as InfillDefinitionObjectProperties, so the
            // provider and its properties cannot show different names.
            return InfillDefinitionObjectProperties.CommonClassDescriptor.LocalName.LocalText;
        }
    }
}
