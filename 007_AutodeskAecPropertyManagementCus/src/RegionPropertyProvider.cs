/*
 * Exposes AutoCAD region objects to the property editor, with RegionProperties supplying the
 * entries and this provider supplying only the localized display name.
 */
using AcDb = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    //
    //  Class:  RegionPropertyProvider
    //
    public class RegionPropertyProvider : _GSimplePropertyProvider<RegionProperties, AcDb.Region>
    {
        public RegionPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider)
        {
        }

        public RegionPropertyProvider() : base()
        {
        }

        /// <summary>
        /// Same resource id as RegionProperties, so the provider and its properties show one name.
        /// </summary>
        protected override string getLocalString()
        {
            // Reads the string resource RegionProperties defines for a region's name, building a
            // new LocalizableString on each call.
            LocalizableString localStr = new LocalizableString(
                LocalizableString.CommonResourceDll.TRANS_AECOBJECTSPROPERTIESDBRESOURCE_OBJECTPROPERTYMANAGER_ARX,
                (uint)RegionProperties.Constants.IDS_OPM_REGION_NAME);

            return localStr.LocalText;
        }
    }
}
