using System;
using System.Text;
using System.ComponentModel;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;
using Autodesk.Aec;
using Autodesk.Aec.Utility;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AuAcGeom = Autodesk.AutoCAD.Geometry;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Base for read-only Region properties. Derived classes only supply getValue; type filtering
    /// happens once here.
    /// </summary>
    public abstract class RegionDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        //
        // Constructors:
        //
        public RegionDescriptor()
        {
            // The descriptor is its own value provider, so the palette reaches getValue through
            // getPropertyValue below.
            this.ValueProvider = this;
        }

        //
        // IPropertyValueProvider methods:
        //
        #region IPropertyValueProvider Members

        public virtual object getPropertyValue(object obj)
        {
            // Anything that fails the check against supportedClassType returns null before
            // getValue runs.
            if (!ClassValidator.isDerivedFrom(obj, supportedClassType()))
                return null;

            AcDb.Region region = obj as AcDb.Region;
            // Each getValue override still tests region for null and returns null in that case.
            return getValue(region);
        }

        public Type supportedClassType()
        {
            return typeof(AcDb.Region);
        }

        #endregion

        //
        // To be implemented by derived class:
        //
        // Get the value of a derived class given a valid region object:
        //
        protected abstract object getValue(AcDb.Region acadRegion);
    }
    //
    // Specific implementation: Origin
    //
    public class RegionOriginDescriptor : RegionDescriptor
    {
        public RegionOriginDescriptor()
        {
            // Name is the identification name(always English) for developer to reference.
            // DisplayName is the corresponding name exposed to the UI.
            // Description describes the meaning of the property. It's used as the tool tip for a
            // property.
            this.Name = "Origin";
            this.DisplayName = StringResourceManager.Origin;
            this.Description = DisplayName;

            // This applies only to some builtin types that are composed of several property objects
            // based on AutoCAD definition, such as LinePattern, Point/Vector, LineWeight. UnitType
            // will be used for measure system converting.
            this.UnitType = BuiltinType.None;

            // EdtorType tags the behavior that UI allows users to manipulate the property value.
            this.EditorType = Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.Read);
        }

        /// <summary>
        /// Returns the origin boxed as a Point3d, or null when there is no region or GetOrigin
        /// reports failure.
        /// </summary>
        protected override Object getValue(AcDb.Region region)
        {
            // Point3d is a structure, so we don't need Dispose
            AuAcGeom.Point3d origin;

            // origin is only read when GetOrigin returns true. On false the palette gets null, not
            // a default point.
            if (region != null &&
                RegionUtility.GetOrigin(region, out origin))
                return origin;

            return null;
        }
    }
    //
    // Specific implementation: Lowerbound
    //
    public class RegionLowerBoundaryDescriptor : RegionDescriptor
    {
        public RegionLowerBoundaryDescriptor()
        {
            // Name is the identification name(always English) for developer to reference.
            // DisplayName is the corresponding name exposed to the UI.
            // Description describes the meaning of the property. It's used as the tool tip for a
            // property.
            this.Name = "LowerBound";
            this.DisplayName = StringResourceManager.GetString("Region.LowerBound");
            this.Description = DisplayName;

            // This applies only to some builtin types that are composed of several property objects
            // based on AutoCAD definition, such as LinePattern, Point/Vector, LineWeight. UnitType
            // will be used for measure system converting.
            this.UnitType = BuiltinType.None;

            // EdtorType tags the behavior that UI allows users to manipulate the property value.
            this.EditorType = Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.Read);
        }

        protected override Object getValue(AcDb.Region region)
        {
            // MinPoint is the low corner of the axis-aligned extents box, so it need not lie on
            // the region itself.
            if (region != null)
                return region.GeometricExtents.MinPoint;

            return null;
        }
    }
    //
    // Specific implementation: Upperbound
    //
    public class RegionUpperBoundaryDescriptor : RegionDescriptor
    {
        public RegionUpperBoundaryDescriptor()
        {
            // Name is the identification name(always English) for developer to reference.
            // DisplayName is the corresponding name exposed to the UI.
            // Description describes the meaning of the property. It's used as the tool tip for a
            // property.
            this.Name = "UpperBound";
            this.DisplayName = StringResourceManager.GetString("Region.UpperBound");
            this.Description = DisplayName;

            // This applies only to some builtin types that are composed of several property objects
            // based on AutoCAD definition, such as LinePattern, Point/Vector, LineWeight. UnitType
            // will be used for measure system converting.
            this.UnitType = BuiltinType.None;

            // EdtorType tags the behavior that UI allows users to manipulate the property value.
            this.EditorType = Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.Read);
        }

        protected override Object getValue(AcDb.Region region)
        {
            // MaxPoint is the opposite corner of the same extents box used for LowerBound.
            if (region != null)
                return region.GeometricExtents.MaxPoint;

            return null;
        }
    }
    //
    //  Class:  RegionProperties
    //
    public class RegionProperties : _GSimpleObjectProperties<AcDb.Region>
    {
        //
        // Constructors:
        //
        public RegionProperties():base()
        {
        }
        public RegionProperties(object obj)
            : base(obj)
        {
        }
        public RegionProperties(object obj, IObjectProperties parent)
            : base(obj, parent)
        {
        }
        
        //
        // Necessary overrides:
        //
        protected override string getLocalString()
        {
            // Resource 309 in the object property manager resource DLL holds the palette name for
            // regions.
            LocalizableString localStr = new LocalizableString(
                LocalizableString.CommonResourceDll.TRANS_AECOBJECTSPROPERTIESDBRESOURCE_OBJECTPROPERTYMANAGER_ARX, 
                (uint)Constants.IDS_OPM_REGION_NAME);

            return localStr.LocalText;
        }
        /// <summary>
        /// All three descriptors are read-only: their constructors set EditorType to Read.
        /// </summary>
        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new RegionOriginDescriptor());
            m_properties.Add(new RegionLowerBoundaryDescriptor());
            m_properties.Add(new RegionUpperBoundaryDescriptor());
        }

        //
        // Local String Constants:
        //
        internal enum Constants
        {
            // Name:
            IDS_OPM_REGION_NAME = 309
        }
    }
}
