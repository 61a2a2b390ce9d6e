/*
 * Gives Surface entities a property provider backed by SurfaceProperties. It passes true for both
 * base flags, or true alone when built without objects, and labels the provider with a caption
 * loaded from the APMW resources.
 */
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class SurfacePropertyProvider : _GSimplePropertyProvider<SurfaceProperties, Autodesk.AutoCAD.DatabaseServices.Surface>
    {
        public SurfacePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, true, true) { }
        public SurfacePropertyProvider()
            : base(true)
        { }
        protected override string getLocalString()
        {
            LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APMW, 679);
            return localstring.LocalText;
        }
    }
}
