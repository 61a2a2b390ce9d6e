/*
 * Gives SlabBase objects a property provider and a factory. When the provider is top-level, its
 * name follows the concrete slab kind: roof slab or slab. Otherwise, and as the fallback, it uses
 * the generic slab-base string from getLocalString. The factory creates providers with Additive
 * collection behavior and passes validation to the base isValid overload with true as its second
 * argument.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;
using AdeskArchBase = Autodesk.Aec.Arch.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.SlabBase
{
    //
    //  Class:  SlabBasePropertyProvider
    //
    public class SlabBasePropertyProvider : _GSimplePropertyProvider<SlabBaseObjectProperties, Autodesk.Aec.Arch.DatabaseServices.SlabBase>
    {
        //
        //  Member methods:
        //
        public SlabBasePropertyProvider(Object obj1, Object obj2, IPropertyProvider parentProvider):
            base(obj1, obj2, parentProvider, true, true)
        {
            // Only a provider without a parent renames itself; nested providers keep the base
            // naming.
            if (parentProvider == null)
            {
                string displayName1 = 
                    SlabBaseObjectProperties.getDisplayName(obj1);
                string displayName2 = 
                    SlabBaseObjectProperties.getDisplayName(obj2);
                
                // obj1 takes precedence, and obj2 is used only when obj1 is neither a RoofSlab nor
                // a Slab. If neither matches, the base DisplayName is kept.
                if (displayName1 != null)
                    DisplayName = displayName1;
                else if (displayName2 != null)
                    DisplayName = displayName2;
            }
        }
        //
        //  Private members:
        //
        protected override string getLocalString()
        {
            // Reuses the SLAB_BASE string id from SlabBaseObjectProperties, so the provider's
            // generic name matches the properties class.
            LocalizableString localStr = new LocalizableString(
                LocalizableString.CommonResourceDll.TRANS_AECOBJECTSDBRESOURCE_OBJECTCATEGORIES_ARX,
                (uint)SlabBaseObjectProperties.Constants.AECAA_STR_DISPLAYNAME_AECDBSLAB_SLAB_BASE);

            return localStr.LocalText;
        }
        // Constructors:
        public SlabBasePropertyProvider() : base(true){}
    }


    //
    // Properties provider factory class for the SlabBase objects.
    //
    public class SlabBaseProviderFactory : _GPropertyProviderFactory<SlabBasePropertyProvider, AdeskArchBase.SlabBase>
    {
        //
        // Constructor:
        //
        public SlabBaseProviderFactory():base(PropertyCollectionBehaviorType.Additive)
        {
        }

        //
        // Virtual functions callback implementation:
        //
        protected override bool isValid(Object obj)
        {
            return base.isValid(obj, true);
        }
    }
}
