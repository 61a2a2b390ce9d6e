/*
 * Exposes AutoCAD Dimension objects to the AEC property system under one localized category name.
 * The factory builds a DimensionPropertyProvider for Dimension entities. The provider and
 * DimensionProperties both take their display name from getLocalizedName, so the two always show
 * the same text. DimensionProperties registers three per-scale-representation descriptors:
 * Dimscale, TextRotation and TextPosition. IAnnoPerScaleRepType declares only a setter for a raw
 * value.
 */
using System;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.PropertyManagement.CustomPropertyProviders;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class DimensionPropertyProviderFactory :
        _GPropertyProviderFactory<DimensionPropertyProvider, Autodesk.AutoCAD.DatabaseServices.Dimension>
    {
        /// <summary>
        /// Passes the category behavior to the base constructor, the same choice
        /// DivisionRepeatProviderFactory makes.
        /// </summary>
        public DimensionPropertyProviderFactory() : base(PropertyCollectionBehaviorType.category) { }
        protected override bool isValid(Object obj)
        {
            // Defers to the two-argument base overload with its flag set to true rather than doing
            // its own type test.
            return base.isValid(obj, true);
        }
    }

    public class DimensionPropertyProvider : Autodesk.Aec.PropertyManagement._GSimplePropertyProvider<DimensionProperties, Autodesk.AutoCAD.DatabaseServices.Dimension>
    {
        internal enum Constants : int
        {
            /// <summary>
            /// Resource id that getLocalizedName looks up in the command-line common resource DLL;
            /// changing it changes the category caption for both the provider and
            /// DimensionProperties.
            /// </summary>
            IDS_AECXBASE_OPM_CATEGORY_DIMENSION = 21485,
        }
        public DimensionPropertyProvider() : base() { }
        public DimensionPropertyProvider(bool supportsSubclassesForValidity) : base(supportsSubclassesForValidity) { }
        /// <summary>
        /// Passes false and true as the base constructor's two extra flags;
        /// DivisionRepeatPropertyProvider uses the same pair.
        /// </summary>
        public DimensionPropertyProvider(Object obj1, Object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true)
        { }

        /// <summary>
        /// Builds a new LocalizableString on every call and returns its LocalText, so the caption
        /// follows the loaded resource rather than a cached value.
        /// </summary>
        internal static string getLocalizedName()
        {
            LocalizableString localName = new LocalizableString(LocalizableString.CommonResourceDll.CommandLine, (uint)DimensionPropertyProvider.Constants.IDS_AECXBASE_OPM_CATEGORY_DIMENSION);
            return localName.LocalText;
        }

        protected override string getLocalString()
        {
            return getLocalizedName();
        }

    }
    public class DimensionProperties : Autodesk.Aec.PropertyManagement._GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.Dimension>
    {
        public DimensionProperties() : base() { }

        public DimensionProperties(Object obj) : base(obj) { }

        public DimensionProperties(Object obj, IObjectProperties parent) : base(obj, parent) { }


        protected override string getLocalString()
        {
            return DimensionPropertyProvider.getLocalizedName();
        }


        protected override void addPropertyDescriptors()
        {
            // Each descriptor is bound to the Dimension type and a property name string, and the
            // order of these Add calls is the order in m_properties.
            m_properties.Add(new AnnoPerScaleRepBaseDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.Dimension), "Dimscale"));
            m_properties.Add(new AnnoPerScaleRepBaseDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.Dimension), "TextRotation"));
            // TextPosition holds a 3D point on a Dimension, so it uses the Point3d descriptor
            // instead of the base one used for the two scalar properties.
            m_properties.Add(new AnnoPerScaleRepPoint3dDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.Dimension), "TextPosition"));
        }
    };

    /// <summary>
    /// Only a setter is declared, so code holding this interface can push a raw value in but cannot
    /// read it back through it.
    /// </summary>
    public interface IAnnoPerScaleRepType
    {
        object RawValue { set; }
    };

}
