using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Properties of a surface: the densities of its isolines, as the surface class describes them.
    /// </summary>
    public class SurfaceProperties : _GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.Surface>
    {
        public SurfaceProperties() { }
        public SurfaceProperties(object obj) : base(obj) { }
        public SurfaceProperties(object obj, IObjectProperties parent) : base(obj, parent) { }

        /// <summary>
        /// Same resource id as SurfacePropertyProvider, so both show one name.
        /// </summary>
        protected override string getLocalString()
        {
            LocalizableString localstring = new LocalizableString(LocalizableString.CommonResourceDll.APMW, 679);
            return localstring.LocalText;
        }

        protected override void addPropertyDescriptors()
        {
            ClassDescriptor classDescriptor = PropertyUtilities.loadClassDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.Surface));
            foreach (string member in new string[] { "UIsoLineDensity", "VIsoLineDensity" })
            {
                // A member the class doesn't describe is left out.
                int index = classDescriptor.findLocalizableMember(member);
                if (-1 < index)
                    m_properties.Add(classDescriptor.LocalizableProperties[index]);
            }
        }
    }
}
