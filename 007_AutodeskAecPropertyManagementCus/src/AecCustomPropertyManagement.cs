using System;
using System.Collections;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Aec;
using Autodesk.Aec.PropertyManagement;
using Interop = Autodesk.AutoCAD.Interop.Common;
using AecProps = Autodesk.Aec.PropertyManagement;
using Autodesk.AutoCAD.DatabaseServices;
using runtime = Autodesk.AutoCAD.Runtime;
using Acad = Autodesk.AutoCAD;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{     
	public class Vector3dPropertyProviderFactory : _GPropertyProviderFactory<_GGenericPropertyProvider<Acad.Geometry.Vector3d>, Acad.Geometry.Vector3d>
	{
		public Vector3dPropertyProviderFactory() : base(PropertyCollectionBehaviorType.RadioButton) { }
	}	
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.Leader
{
	
    public class AcadLeaderCOMPropertyDescriptor : _GCOMPropertyDescriptor<Acad.DatabaseServices.Leader, Autodesk.AutoCAD.Interop.Common.AcadLeader>
    {
	    public AcadLeaderCOMPropertyDescriptor(string property, LocalizableString locName, BuiltinType units, UserInterfaceEditorType editor)
		: base(property, locName, units, editor) { }

	    public AcadLeaderCOMPropertyDescriptor(string property, LocalizableString locName)
		: base(property, locName) {}
    }
	
    ///<summary>
    /// Class to handle the descriptor for the Leader Type.
    ///</summary>
    public class LeaderTypePropertyDescriptor : AcadLeaderCOMPropertyDescriptor
    {
        /// <summary>
        /// Reads the COM property "Type", labelled from the shared resource table.
        /// </summary>
        public LeaderTypePropertyDescriptor()
            : this("Type", new LocalizableString(LocalizableString.CommonResourceDll.AECXBASE, (UInt32)Constants.IDS_OPM_TYPE)) { }

        /// <summary>
        /// Uses no units and an options editor so the value is chosen from the enumeration.
        /// </summary>
        public LeaderTypePropertyDescriptor(string property, LocalizableString locName)
            : base(property, locName, BuiltinType.NONE, UserInterfaceEditorType.OPTIONS) { }

        /// <summary>
        /// Override to return the appropriate enumeration type instead of an integer
        /// </summary>
        /// <param name="obj">The object for which to extract the Leader Type.</param>
        /// <returns>The Leader Type as the appropriate enumeration type.</returns>
        public override object getPropertyValue(object obj)
        {
            // This is an unboxing cast. The base value must be a boxed LeaderType or a boxed value
            // of its underlying integer type; null or any other boxed type throws.
            return (LeaderType)base.getPropertyValue(obj);
        }

        /// <summary>
        /// Localization constants.
        /// </summary>
        private enum Constants
        {
            IDS_OPM_TYPE = 264,
        }
    }
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    public class HatchProperties : _GSimpleObjectProperties<Hatch>
    {
        public HatchProperties() {}

        public HatchProperties(Object obj)
            : base(obj) {}

        public HatchProperties(Object obj, IObjectProperties parent)
            : base(obj, parent) {}

        /// <summary>
        /// Get the localized string from resource manager.
        /// </summary>
        protected override string getLocalString()
        {
            LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.AECXBASE, (UInt32)Constants.IDS_OPM_HATCH_NAME);
            return (name.LocalText);   
        }
        
        /// <summary>
        /// .NET implementation of addPropertyDescriptors.
        /// </summary>
        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new LocationDescriptor());
            m_properties.Add(new HatchOriginPropertyDescriptor());
            m_properties.Add(new HatchGradientColor1PropertyDescriptor());
            m_properties.Add(new HatchGradientColor2PropertyDescriptor());
            m_properties.Add(new HatchGradientIsCenteredPropertyDescriptor());
        }

        /// <summary>
        /// Localization constants.
        /// </summary>
        internal enum Constants
        {
            IDS_OPM_HATCH_NAME = 295, /* Hatch */
        }
    }
}
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AnnoPerScaleRep
{
    ///<summary>
    /// Class to hold an XYZ triplet. Only public interface is
    /// the method to retrieve the XYZ value and a type for
    /// editing the members.
    ///</summary>
    public abstract class XYZTriplet : IAnnoPerScaleRepType
    {
        /// <summary>
        /// Raw value setter.
        /// </summary>
        public abstract object RawValue
        {
            set;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected XYZTriplet() {}

        /// <summary>
        /// Constructor to create an XYZTriplet with a raw value object.
        /// </summary>
        /// <param name="value">The raw value object.</param>
        protected XYZTriplet(Object value)
        {
            // Any non-null value clears the unsupported flag here. Derived constructors then set
            // RawValue, which sets the flag again from the value's actual type.
            if(null != value)
            {
                m_unsupportedScaleRep = false;
            }
        }
        
        /// <summary>
        /// The X value for the triplet.
        /// </summary>
        public virtual object X
        {
            // The base getters always return the notice. Derived classes return a real coordinate
            // only while the unsupported flag, which starts as true, is cleared.
            get
            {
                return Utilities.UnsupportedScaleMessage;
            }
        }

        /// <summary>
        /// The Y value for the triplet.
        /// </summary>
        public virtual object Y
        {
            get
            {
                return Utilities.UnsupportedScaleMessage;
            }
        }

        /// <summary>
        /// The Z value for the triplet.
        /// </summary>
        public virtual object Z
        {
            get
            {
                return Utilities.UnsupportedScaleMessage;
            }
        }
                
        /// <summary>
        /// Indicates that this data type does not support cannoscale.
        /// </summary>
        protected bool m_unsupportedScaleRep = true;
    }

    ///<summary>
    /// Class to hold the scale vector type.
    ///</summary>
    public class Scale3d : XYZTriplet
    {
        /// <summary>
        /// Protected member variable to hold raw Scale3d data.
        /// </summary>
        protected Acad.Geometry.Scale3d m_scale;
        
        /// <summary>
        /// Default constructor. Does not set any type information.
        /// </summary>
        public Scale3d() : base() {}

        /// <summary>
        /// Constructor to create a Scale3d with a raw value.
        /// </summary>
        /// <param name="scale">The raw Scale3d.</param>
        public Scale3d(object scale) : base(scale)
        {
            // Must run after the base constructor. Without it, a non-null value of the wrong type,
            // such as the notice string, would stay marked as supported.
            RawValue = scale;
        }

        /// <summary>
        /// The raw value for this scale.
        /// </summary>
        public override object RawValue
        {
            set
            {
                // A value of any other type, including null, marks the triplet unsupported. The
                // previous m_scale is kept but is no longer returned.
                if(value is Acad.Geometry.Scale3d)
                {
                    m_scale = (Acad.Geometry.Scale3d)value;
                    m_unsupportedScaleRep = false;
                }
                else
                {
                    m_unsupportedScaleRep = true;
                }
            }
        }

        /// <summary>
        /// Override to extract the X value from the Scale3d.
        /// </summary>
        public override object X
        {
            get
            {
                // X, Y and Z are boxed doubles while supported and the notice string otherwise, so
                // consumers must check the type before casting.
                if(false == m_unsupportedScaleRep)
                {
                    return m_scale.X;
                }
                return base.X;
            }
        }

        /// <summary>
        /// Override to extract the Y value from the Scale3d.
        /// </summary>
        public override object Y
        {
            get
            {
                if(false == m_unsupportedScaleRep)
                {
                    return m_scale.Y;
                }
                return base.Y;
            }
        }

        /// <summary>
        /// Override to extract the Z value from the Scale3d.
        /// </summary>
        public override object Z
        {
            get
            {
                if(false == m_unsupportedScaleRep)
                {
                    return m_scale.Z;
                }
                return base.Z;
            }
        }
    }
}

//-----------------------------------------------------------------------
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	
    public class BlockReferencePropertyProvider : _GSimplePropertyProvider<BlockReferenceProperties, Acad.DatabaseServices.BlockReference>
    {
        public BlockReferencePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider) : base(obj1, obj2, parentProvider, false, true) {}
        public BlockReferencePropertyProvider() { }
		
        /// <summary>
        /// Get the localized string from resource manager
        /// </summary>
        protected override String getLocalString()
        {
            LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.AECXBASE, 284u);
            return (name.LocalText);   
        }
    }
	
    namespace MvBlockRef
    {
	    public class ViewInstancesDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	    {
		    public ViewInstancesDescriptor()
		    {
			    Name = "ViewBlockInstanceData";
			    DisplayName = StringResourceManager.GetString("MvBlockRef.ViewBlockData");
			    // This descriptor supplies its own values.
			    ValueProvider = this;
		    }

            public virtual object getPropertyValue(Object obj)
		    {
			    Aec.DatabaseServices.MultiViewBlockViewInstanceCollection instances;
			    Aec.DatabaseServices.MultiViewBlockViewInstance inst;
			    Aec.DatabaseServices.MultiViewBlockReference mvbr;
			    int cnt;

			    // Anything that is not a MultiViewBlockReference gives null, which also ensures
			    // the cast below yields an object.
			    if (false == ClassValidator.isDerivedFrom(obj, supportedClassType()))
				    return null;

			    mvbr = obj as Aec.DatabaseServices.MultiViewBlockReference;
			    instances = mvbr.ViewInstances;
			    cnt = instances.Count;
			
			    // With no view instances the result is null rather than an empty collection.
			    if (0 < cnt)
			    {
				    ViewInstanceCollection viewInstances = new ViewInstanceCollection();
				    IEnumerator iterInstances = instances.GetEnumerator();
				    while (iterInstances.MoveNext())
				    {
					    inst = iterInstances.Current as Aec.DatabaseServices.MultiViewBlockViewInstance;
					    viewInstances.Add(new ViewInstance(inst));
				    }
				    // Released only after every instance has been wrapped, because the wrappers
				    // are built while enumerating.
				    PropertyUtilities.disposeOfObject(iterInstances);
				    PropertyUtilities.disposeOfObject(instances);
				    return viewInstances;
			    }
			    return null;
		    }
            public System.Type supportedClassType()
            {
                return typeof(Aec.DatabaseServices.MultiViewBlockReference);
            }
	    }
    }
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Base descriptor for properties whose values depend on the current annotation scale.
    /// </summary>
    public class AnnoPerScaleRepBaseDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        /// <summary>
        /// Borrows the display name, description, editor, return type and unit type from the named
        /// member of the given class, so the property appears as that class's own.
        /// </summary>
        public AnnoPerScaleRepBaseDescriptor(Type type, string strMethodName)
        {
            ClassDescriptor classDescriptor = PropertyUtilities.loadClassDescriptor(type);
            int index = classDescriptor.findLocalizableMember( strMethodName );

            // A negative index means the member was not found. In that case nothing is copied,
            // m_propDesc stays null, getPropertyValue returns null and isType returns false.
            if(-1 < index)
            {
                m_propDesc = classDescriptor.LocalizableProperties[index] as PropertyDescriptor;
                CompareType = CompareType.CompareDummy;
                DisplayName = m_propDesc.DisplayName;
                Description = m_propDesc.Description;
                EditorType = m_propDesc.EditorType;
                ExplicitReturnTypes = m_propDesc.ExplicitReturnTypes;
                Name = m_propDesc.Name;
                ReturnType = m_propDesc.ReturnType;
                UnitType = m_propDesc.UnitType;
            }
            // Set even when the lookup fails, so this descriptor still answers value requests
            // itself.
            ValueProvider = this;
        }

        public virtual object getPropertyValue(Object obj)
        {
            // The DBObject check and the scale test happen in Utilities. A null m_propDesc also
            // yields null there.
            return AnnoPerScaleRep.Utilities.getPropertyValue(obj, m_propDesc);
        }
        
        protected bool isType(Type type)
        {
            // Compares the descriptor's return type name with the type's full name, e.g.
            // "Autodesk.AutoCAD.Geometry.Point3d". Returns false whenever either side is missing.
            return (null != m_propDesc &&
                    null != type &&
                    m_propDesc.ReturnType == type.FullName);
        }

        private PropertyDescriptor m_propDesc = null;
    }

    public abstract class _GAnnoPerScaleRepTypedDescriptor<TRAWTYPE, TANNOTYPE> : AnnoPerScaleRepBaseDescriptor
          where TANNOTYPE : IAnnoPerScaleRepType, new()
    {
        public _GAnnoPerScaleRepTypedDescriptor(Type objectType, string methodName)
            : base(objectType, methodName) {}

        public override object getPropertyValue(Object obj)
        {
            object rawValue;
            TANNOTYPE typedValue;


            rawValue = base.getPropertyValue(obj);

            // Null, from a non-DBObject or a failed descriptor lookup, passes through unwrapped.
            if (null == rawValue)
            {
                return rawValue;
            }

            // Wraps only when the value has the raw type and the looked-up descriptor declares
            // that same return type. The notice string fails the first test.
            if ((rawValue is TRAWTYPE) &&
                 isType(typeof(TRAWTYPE)))
            {
                typedValue = new TANNOTYPE();
                typedValue.RawValue = rawValue;
                return typedValue;
            }
            
            // For XYZTriplet-based wrappers such as Scale3d, a default-constructed instance keeps
            // its unsupported flag, so X, Y and Z each report the notice. This is why TANNOTYPE
            // needs the new() constraint.
            return new TANNOTYPE();
        }
    }
    public class AnnoPerScaleRepPoint3dDescriptor : _GAnnoPerScaleRepTypedDescriptor<Acad.Geometry.Point3d, AnnoPerScaleRep.Point3d>
    {
        public AnnoPerScaleRepPoint3dDescriptor(Type type, string methodName) : base(type, methodName) { }
    }   
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.MvBlockRef
{
    /// <summary>
    /// Class to handle the location descriptor for the MvBlockReference.
    /// </summary>
    public class MultiViewBlockReferenceLocationDescriptor : Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AnnoPerScaleRepPoint3dDescriptor
    {
        /// <summary>
        /// The Location descriptor is looked up on Geo, not on MultiViewBlockReference. The
        /// scale-dependent offset is added in getPropertyValue.
        /// </summary>
        public MultiViewBlockReferenceLocationDescriptor() : base(typeof(Autodesk.Aec.DatabaseServices.Geo), "Location") {}
        public override object getPropertyValue(object obj)
        {
            object value;
            AnnoPerScaleRep.Point3d point;

            // This check also guarantees that the cast to MultiViewBlockReference below yields an
            // object.
            if (false == ClassValidator.isDerivedFrom(obj, supportedClassType()))
                return null;

            value = base.getPropertyValue(obj);
            point = value as AnnoPerScaleRep.Point3d;

            // X is a double only when the current scale is supported. When it holds the notice
            // string, the wrapper is returned unchanged.
            if (null != point.X && (point.X is double))
            {
                Autodesk.Aec.DatabaseServices.MultiViewBlockReference mvBlockRef;
                Acad.Geometry.Point3d scaleDependentLocation;
                mvBlockRef = obj as Autodesk.Aec.DatabaseServices.MultiViewBlockReference;
                scaleDependentLocation = new Acad.Geometry.Point3d((double)point.X, (double)point.Y, (double)point.Z);
                // The reported location is the looked-up location plus the scale-dependent offset.
                // For example, (10, 5, 0) plus an offset of (0, 2.5, 0) gives (10, 7.5, 0). The
                // wrapper is updated in place and then returned.
                point.RawValue = scaleDependentLocation.Add(mvBlockRef.ScaleDependentOffset);
            }
            return value;
        }
        public System.Type supportedClassType()
        {
            return typeof(Autodesk.Aec.DatabaseServices.MultiViewBlockReference);
        }
    }

	public class MultiViewBlockReferenceProperties : _GSimpleObjectProperties<Autodesk.Aec.DatabaseServices.MultiViewBlockReference>
	{
		public MultiViewBlockReferenceProperties() { }
		public MultiViewBlockReferenceProperties(Object obj) : base(obj) { }
		public MultiViewBlockReferenceProperties(Object obj, IObjectProperties parent) : base(obj, parent) { }

		/// <summary>
		/// Get the localized string from resource manager
		/// </summary>
		protected override String getLocalString()
		{
			LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.ENTITYBASE, (UInt32)Constants.AECB_STR_DISPLAYNAME_AECDBMVBLOCKREF_MULTIVIEW_BLOCK_REFERENCE);
			return (name.LocalText);   
		}

		/// <summary>
		/// .NET implementation of addPropertyDescriptors.
		/// </summary>
		protected override void addPropertyDescriptors()
		{
			m_properties.Add(new ViewInstancesDescriptor());
			// Location includes the scale-dependent offset. Scale is looked up on BlockReference's
			// Scale member.
			m_properties.Add(new MvBlockRef.MultiViewBlockReferenceLocationDescriptor());
            m_properties.Add(new AnnoPerScaleRepScale3dDescriptor(typeof(Autodesk.Aec.DatabaseServices.BlockReference), "Scale"));        
		}

		/// <summary>
		/// Localization constants.
		/// </summary>
		internal enum Constants
		{
			AECB_STR_DISPLAYNAME_AECDBMVBLOCKREF_MULTIVIEW_BLOCK_REFERENCE	= 13702 /* Multi-view Block Reference */
		};
	} // MultiViewBlockReferenceProperties

	/// <summary>
	/// Object properties provider for a multiview block reference.
	/// </summary>
	public class MultiViewBlockReferencePropertyProvider : _GSimplePropertyProvider<MvBlockRef.MultiViewBlockReferenceProperties, Autodesk.Aec.DatabaseServices.MultiViewBlockReference>
	{
		public MultiViewBlockReferencePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider) : base(obj1, obj2, parentProvider) {}
		public MultiViewBlockReferencePropertyProvider() { }

		/// <summary>
		/// Get the localized string from resource manager
		/// </summary>
		protected override String getLocalString()
		{
			LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.ENTITYBASE, (UInt32)MultiViewBlockReferenceProperties.Constants.AECB_STR_DISPLAYNAME_AECDBMVBLOCKREF_MULTIVIEW_BLOCK_REFERENCE);
			return (name.LocalText);   
		}
	}  // MultiViewBlockReferencePropertyProvider
	
	public class MultiViewBlockReferenceProviderFactory : _GPropertyProviderFactory<MultiViewBlockReferencePropertyProvider, Autodesk.Aec.DatabaseServices.MultiViewBlockReference>
	{
		public MultiViewBlockReferenceProviderFactory() : base(PropertyCollectionBehaviorType.Checkbox) {}
	}  // MultiViewBlockReferenceProviderFactory
} // End namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.MvBlockRef

//-----------------------------------------------------------------------
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Factory class to create a DBText Object property provider.
    /// </summary>
    public class DBTextPropertyProviderFactory : Autodesk.Aec.PropertyManagement._GPropertyProviderFactory<DBTextPropertyProvider, Autodesk.AutoCAD.DatabaseServices.DBText>
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public DBTextPropertyProviderFactory()
            : base(PropertyCollectionBehaviorType.Checkbox) { }

        /// <summary>
        /// Overrides _GPropertyProviderFactory::isValid
        /// </summary>
        /// <param name="obj">Object to check for valid type</param>
        /// <returns>True if the object is a DBText, false otherwise</returns>
        protected override bool isValid(object obj)
        {
            return base.isValid(obj, true);
        }
    }

    /// <summary>
    /// Class to handle DBText property provider.
    /// </summary>
    public class DBTextPropertyProvider : Autodesk.Aec.PropertyManagement._GSimplePropertyProvider<DBTextProperties, Autodesk.AutoCAD.DatabaseServices.DBText>
    {
        /// <summary>
        /// Default Constructor. Use the base class constructor to do all the work.
        /// </summary>
        public DBTextPropertyProvider() { }

        /// <summary>
        /// Constructor. Use the base class constructor to initialize property provider with input.
        /// </summary>
        /// <param name="obj1">first object</param>
        /// <param name="obj2">second object</param>
        /// <paramref name="parentProvider">This provider's parent</param>
        public DBTextPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true)
        { }

        /// <summary>
        /// Get the localized string from resource manager
        /// </summary>
        internal static String getLocalizedName()
        {
            LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.AECXBASE, (UInt32)Constants.IDS_OPM_TEXT_NAME);
            return (name.LocalText);
        }

        /// <summary>
        /// Overrides _GPropertyProvider::getLocalString
        /// </summary>
        /// <returns>Localized string</returns>
        protected override String getLocalString()
        {
            return getLocalizedName();
        }

        /// <summary>
        /// Localization constants.
        /// </summary>
        internal enum Constants
        {
            IDS_OPM_TEXT_NAME = 313,
        }
    }

    /// <summary>
    /// Class to handle the descriptors for DBText
    /// </summary>
    public class DBTextProperties : Autodesk.Aec.PropertyManagement._GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.DBText>
    {
        /// <summary>
        /// Default Constructor. User the base class constructor to do all the work.
        /// </summary>
        public DBTextProperties() { }

        /// <summary>
        /// Constructor. User the base class constructor to do all the work.
        /// </summary>
        /// <param name="obj">An input object</param>
        public DBTextProperties(Object obj) : base(obj) { }

        /// <summary>
        /// Constructor. User the base class constructor to do all the work.
        /// </summary>
        /// <param name="obj">An input object</param>
        /// <param name="parent">Parent object property</param>
        public DBTextProperties(Object obj, IObjectProperties parent) : base(obj, parent) { }

        /// <summary>
        /// Overrides _GSimpleObjectProperties::getLocalString
        /// </summary>
        /// <returns>Localized string</returns>
        protected override String getLocalString()
        {
            return DBTextPropertyProvider.getLocalizedName();
        }

        /// <summary>
        /// Overrides _GSimpleObjectProperties::addPropertyDescriptors
        /// Adds new type descriptors to m_properties array
        /// </summary>
        protected override void addPropertyDescriptors()
        {
            // Height, Justify and Rotation come back either as the raw value or as the notice
            // string in place of the whole value.
            m_properties.Add(new AnnoPerScaleRepBaseDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.DBText), "Height"));
            m_properties.Add(new AnnoPerScaleRepBaseDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.DBText), "Justify"));
            m_properties.Add(new AnnoPerScaleRepBaseDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.DBText), "Rotation"));
            // Position is wrapped per coordinate, so X, Y and Z each show the notice when the
            // scale is unsupported.
            m_properties.Add(new AnnoPerScaleRepPoint3dDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.DBText), "Position"));
        }
    }
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Factory class to create a property sets provider.
    /// </summary>
    public class PropertySetsProviderFactory : IPropertyProviderFactory
    {
        /// <summary>
        /// Implements IPropertyProviderFactory::createProvider
        /// </summary>
        /// <param name="object1">first object (typically a database or transaction)</param>
        /// <param name="object2">second object (typically an AecdbObjectId)</param>
        /// <param name="parent">This provider's parent</param>
        /// <returns>A new PropertySetsProvider if the object has property sets, null otherwise</returns>
        public IPropertyProvider createProvider(object object1, object object2, IPropertyProvider parent)
        {
            // At least one object must be given, and each must be null or an AutoCAD or AEC object
            // id.
            if (null != object1 || null != object2)
            {
                if (isValid(object1) && isValid(object2))
                {
                    PropertySetsProvider retPart = new PropertySetsProvider(object1, object2, parent);
                    // A provider is returned only when the object has property sets; otherwise the
                    // result is null.
                    if (retPart.HasSets)
                        return retPart;
                }
            }
            return null;
        }

        /// <summary>
        /// Implements IPropertyProviderFactory::Behavior
        /// </summary>
        public Autodesk.Aec.PropertyCollectionBehaviorType Behavior
        {
            get
            {
                return PropertyCollectionBehaviorType.Checkbox;
            }
        }

        /// <summary>
        /// Implements IPropertyProviderFactory::SupportedClassType
        /// </summary>
        public ArrayList SupportedTypes
        {
            get
            {
                // A new list is built on each call, so callers may modify it.
                ArrayList retList = new ArrayList();
                retList.Add(typeof(Autodesk.AutoCAD.DatabaseServices.ObjectId));
                retList.Add(typeof(Autodesk.Aec.DatabaseServices.ObjectId));
                return retList;
            }
        }

        /// <summary>
        /// Helper method to check validity of an object type.
        /// </summary>
        /// <param name="obj">Object to check</param>
        /// <returns>True if the object can be used by this provider factory.</returns>
        protected static bool isValid(object obj)
        {
            // Null counts as valid, so a single id can be passed in either argument.
            return ((null == obj) || PropertyUtilities.isObjectId(obj) || PropertyUtilities.isAecObjectId(obj));
        }
    }
}

//-----------------------------------------------------------------------

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Field provider factory for interferences.
    /// </summary>
    public abstract class _GInterferenceProviderFactory<TTYPE> : _GPropertyProviderFactory<_GInterferencePropertyProvider<TTYPE>, TTYPE>
          where TTYPE : Autodesk.Aec.DatabaseServices.ImpObject
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public _GInterferenceProviderFactory()
            : base(PropertyCollectionBehaviorType.Checkbox) {}
    }

    /// <summary>
    /// Provider factory instance for structural member interferences.
    /// </summary>
    /// (considered using this before changing MgdObjectPropertyManager to
    /// capture the raw type AecDbStrMemberInterf, but decided that it would
    /// be more error prone and cause differences in behavior between intrinsic
    /// properties and property set property sets. Furtheremore, the PropertySetProvider
    /// would also have to be modified to use this class instead, further increasing
    /// the risk of a regression.)
    public class MemberInterferenceProviderFactory : _GInterferenceProviderFactory<Structural.DatabaseServices.MemberInterference>
    {
    }
}

//-----------------------------------------------------------------------
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AecMaterials
{
    /// <summary>
    /// Aec material property provider factory. Contains factory method to cerate
    /// our provider.
    /// </summary>
	public class AecMaterialProviderFactory : IPropertyProviderFactory
	{
        public AecMaterialProviderFactory() {}

		/// <summary>
		/// Part of interface, creates new provider.
		/// </summary>
		/// <param name="object1">Object to get properties from</param>
		/// <param name="object2">Object to get properties from (usually null)</param>
      	/// <param name="parent">This provider's parent</param>
		public IPropertyProvider createProvider(object object1, object object2, IPropertyProvider parent)
		{
			// At least one object must be given, and each must be null or a derived AEC entity.
			if (null != object1 || null != object2)
			{
				if (isValid(object1) && isValid(object2))
				{
					return new AecMaterialProvider(object1, object2, parent);
				}
			}
			return null;
		}

        /// <summary>
        /// Part of interface, returns check boxes behavior.
        /// </summary>
		public PropertyCollectionBehaviorType Behavior
		{
			get 
			{
				return PropertyCollectionBehaviorType.Checkbox;
			}
		}

        /// <summary>
        /// Part of interface, returns supported Aec types.
        /// </summary>
		public ArrayList SupportedTypes
		{
			get 
			{
				ArrayList typeList = new ArrayList();
				// Registered for the AEC Entity base type; isValid narrows this to derived types.
				typeList.Add(typeof(Aec.DatabaseServices.Entity));
				return typeList;
			}
		}

        /// <summary>
        /// Utility to check for valid input.
        /// </summary>
        /// <param name="obj">Object to ckeck for validity</param>
        /// <returns>True if object is valid, false otherwise.</returns>
		protected static bool isValid(object obj)
		{
			// IsSubclassOf is strict, so an object whose type is exactly Entity is rejected and
			// only derived AEC entity types pass.
			return null == obj || obj.GetType().IsSubclassOf(typeof(Aec.DatabaseServices.Entity));
		}
	}
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    ///<summary>
    /// Factory class to create a Grid UV Object/Field property provider
    ///</summary>
    public class GridUvPropertyProviderFactory : _GPropertyProviderFactory<GridUvPropertyProvider, Autodesk.Aec.DatabaseServices.GridUv>
    {
        ///<summary>
        /// Default/only constructor.
        ///</summary>
        public GridUvPropertyProviderFactory()
            : base(PropertyCollectionBehaviorType.Checkbox) {}

        ///<summary>
        /// Overrides _GPropertyProviderFactory::isValid
        ///</summary>
        /// <param name="obj">Object to check for valid type</param>
        /// <returns>True if the object is a GridUv</returns>
        protected override bool isValid(object obj)
        {
            return base.isValid(obj, true);
        }
    }
}

//-----------------------------------------------------------------------
  
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Class to handle the property descriptors for GridUv.
    /// </summary>
    public abstract class BaysDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        /// <summary>
        /// Override to provide the UV count from the underlying object.
        /// </summary>
        public abstract object getPropertyValue(Object obj);

        /// <summary>
        /// Constructor. User the base class constructor to do all the work
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="displayName">Property display name</param>
        protected BaysDescriptor(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
            // The display name doubles as the description.
            Description = DisplayName;
            CompareType = CompareType.CompareDummy;
            UnitType = BuiltinType.NONE;
            // Stored as the enum member's name, "NONE", not as the enum value.
            EditorType = System.Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.NONE);
            ValueProvider = this;
        }

        internal static string DimensionsDisplayName
        {
            get
            {
                LocalizableString locName = new LocalizableString(LocalizableString.CommonResourceDll.XBASE, (uint)Constants.IDS_AECXBASE_OPM_CATEGORY_DIMENSION); ;
                return (locName.LocalText);
            }
        }

        /// <summary>
        /// Localization constants.
        /// </summary>
        private enum Constants
        {
            IDS_AECXBASE_OPM_CATEGORY_DIMENSION = 21485,
        }
    }

    /// <summary>
    /// Descriptor to provide the NumberBaysX value.
    /// </summary>
    public class GridUvBaysXDescriptor : BaysDescriptor
    {
        /// <summary>
        /// Constructor. Uses the base class constructor to do all the work
        /// </summary>
        public GridUvBaysXDescriptor()
            : base("NumberBaysX", StringResourceManager.GetString("Grid.NumberBaysX")) {}

        /// <summary>
        /// Overrides BaysDescriptor::getPropertyValue
        /// </summary>
        /// <param name="obj">GridUv to get number of bays from</param>
        /// <returns>The number of bays</returns>
        public override object getPropertyValue(Object obj)
        {
            // Anything but a GridUv gives null.
            if (obj is Autodesk.Aec.DatabaseServices.GridUv)
            {
                Autodesk.Aec.DatabaseServices.GridUv gridUv = obj as Autodesk.Aec.DatabaseServices.GridUv;
                // The bay count is the U parameter count minus one. For example, 5 U parameters
                // give 4 bays.
                return (gridUv.UParameters.Count - 1);
            }
            return null;
        }
    }

    /// <summary>
    /// Descriptor to provide the NumberBaysY value.
    /// </summary>
    public class GridUvBaysYDescriptor : BaysDescriptor
    {
        /// <summary>
        /// Constructor. Uses the base class constructor to do all the work
        /// </summary>
        public GridUvBaysYDescriptor()
            : base("NumberBaysY", StringResourceManager.GetString("Grid.NumberBaysY")) {}

        /// <summary>
        /// Overrides BaysDescriptor::getPropertyValue
        /// </summary>
        /// <param name="obj">GridUv to get number of bays from</param>
        /// <returns>The number of bays</returns>
        public override object getPropertyValue(Object obj)
        {
            if (obj is Autodesk.Aec.DatabaseServices.GridUv)
            {
                Autodesk.Aec.DatabaseServices.GridUv gridUv = obj as Autodesk.Aec.DatabaseServices.GridUv;
                // The bay count is the V parameter count minus one. For example, 3 V parameters
                // give 2 bays.
                return (gridUv.VParameters.Count - 1);
            }
            return null;
        }
    }
    
    /// <summary>
    /// Class to encapsulate all the GridUv descriptors
    /// </summary>
    public class GridUvProperties : _GSimpleObjectProperties<Autodesk.Aec.DatabaseServices.GridUv>
    {
        /// <summary>
        /// Default Constructor. User the base class constructor to do all the work.
        /// </summary>
        public GridUvProperties() { }

        /// <summary>
        /// Constructor. User the base class constructor to do all the work
        /// </summary>
        /// <param name="obj">An input object</param>
        public GridUvProperties(Object obj) : base(obj) { }

        /// <summary>
        /// Constructor. User the base class constructor to do all the work
        /// </summary>
        /// <param name="obj">An input object</param>
        /// <param name="parent">Parent object property</param>
        public GridUvProperties(Object obj, IObjectProperties parent) : base(obj, parent) { }

        /// <summary>
        /// Overrides _GSimpleObjectProperties:getLocalString
        /// </summary>
        /// <returns>Localized string</returns>
        protected override String getLocalString()
        {
            // The properties and the provider both use the dimension category name as their title.
            return BaysDescriptor.DimensionsDisplayName;
        }
        
        /// <summary>
        /// Overrides _GSimpleObjectProperties::addPropertyDescriptors
        /// Adds new TypedPropertyDescriptors to m_properties array
        /// </summary>
        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new GridUvBaysXDescriptor());
            m_properties.Add(new GridUvBaysYDescriptor());
        }
    }

    /// <summary>
    /// Class to handle the GridUv property provider.
    /// </summary>
    public class GridUvPropertyProvider : _GSimplePropertyProvider<GridUvProperties, Autodesk.Aec.DatabaseServices.GridUv>
    {
        /// <summary>
        /// Constructor. Uses the base class constructor to initialize the provider with input.
        /// </summary>
        /// <param name="obj1">first object</param>
        /// <param name="obj2">second object</param>
        /// <param name="parentProvider">This provider's parent</param>
        public GridUvPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, true, true) { }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public GridUvPropertyProvider()
            : base(true) { }

        /// <summary>
        /// Overrides _GSimplePropertyProvider::getLocalString
        /// </summary>
        /// <returns>Localized string</returns>
        protected override String getLocalString()
        {
            return BaysDescriptor.DimensionsDisplayName;
        }
    }
}
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.AnnoPerScaleRep
{
    /// <summary>
    /// Class to facilitate raw value extraction. This class has utilities
    /// for extracting the raw values using the property descriptors.
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// Private constructor. Cannot create instance of this class.
        /// </summary>
        private Utilities() {}
        
        /// <summary>
        /// Utility to extract the raw value from a property descriptor.
        /// </summary>
        /// <param name="obj">The object from which to extract the raw value.</param>
        /// <param name="propDesc">The propert descriptor for the property to extract.</param>
        /// <returns>The raw value if the current state supports cannoscale, an "unsupported state" message otherwise.</returns>
        public static object getPropertyValue(object obj, IPropertyDescriptor propDesc)
        {
            // Returns null for a non-DBObject or a missing descriptor, the notice string when the
            // current scale is not supported, and the descriptor's value otherwise. Callers tell
            // these apart by the type of the result.
            if (AecProps.ClassValidator.isDerivedFrom(obj, typeof(DBObject)))
            {
                if (null != propDesc)
                {
                    if (doesEntitySupportCannoscale(obj))
                    {
                        return propDesc.getValue(obj);
                    }
                    return UnsupportedScaleMessage;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the string to display when the current state doesn't support cannoscale.
        /// </summary>
        public static string UnsupportedScaleMessage
        {
            get
            {
                return StringResourceManager.GetString("Entity.UnsupportedScaleRep");
            }
        }
        
        /// <summary>
        /// Utiliy to check if the object supports cannoscale.
        /// </summary>
        /// <param name="obj">The object to query.</param>
        /// <returns>True if the object supports cannoscale, false otherwise.</returns>
        public static bool doesEntitySupportCannoscale(object obj)
        {
            DBObject dbObj;
            AnnotationScale curAnnoScale;
            ObjectContextCollection contextCollection;
            ObjectContext context;
            
            // Anything that is not a DBObject counts as not supporting the annotation scale.
            if (obj is DBObject)
            {
                dbObj = obj as DBObject;
                // Objects that are not annotative (False or NotApplicable) count as supported
                // without any check of their scales. Only annotative objects are tested against the
                // current scale below.
                if (AnnotativeStates.True != dbObj.Annotative)
                {
                    return true;
                }
                else
                {
                    // Cannoscale is the drawing's current annotation scale, and its name is the
                    // key into the context collection.
                    curAnnoScale = dbObj.Database.Cannoscale;
                    // The current scale is looked up by name in the drawing's annotation-scale
                    // context collection. If that scale has no context there, the object counts as
                    // unsupported.
                    contextCollection = dbObj.Database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");
                    context = contextCollection.GetContext(curAnnoScale.Name);

                    if(null == context)
                    {
                        return false;
                    }

                    // Supported only when this object carries a context for the current annotation
                    // scale.
                    return dbObj.HasContext(context);
                }
            }
            return false;
        }
        /// <summary>
        /// Utility method to populate a list with common data.
        /// </summary>
        /// <param name="list">The list to populate.</param>
        /// <param name="value">The value to add to the list.</param>
        /// <param name="count">The number of times to add the value to the list.</param>
        public static void populateCollection(IList list, object value, int count)
        {
            // Adds the same reference count times. For example, a count of 4 gives four entries
            // pointing to one object. A zero or negative count adds nothing.
            for (int i = 0; i < count; ++i)
            {
                list.Add(value);
            }
        }
    }
}
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Vertices descriptor whose values depend on the current annotation scale.
    /// </summary>
    public class _GAnnoPerScaleRepVerticesDescriptorInt<TTYPE> : _GGetVerticesPropertyDescriptorInt<TTYPE>
    {
        public _GAnnoPerScaleRepVerticesDescriptorInt(string name, LocalizableString locName)
                                : base(name, locName) {}
        public _GAnnoPerScaleRepVerticesDescriptorInt(string name, LocalizableString locName, BuiltinType type, UserInterfaceEditorType editor)
                                : base(name, locName, type, editor) {}
        
        private _GAnnoPerScaleRepVerticesDescriptorInt()
            : base("Dummy", new LocalizableString("Dummy"))
        {}
        /// <summary>
        /// Overrides _GGetVerticesPropertyDescriptorInt::getPropertyValue
        /// </summary>
        /// <param name="obj">Object to get the vertices from</param>
        /// <returns>The vertices</returns>
        public override object getPropertyValue(Object obj)
        {
            object value = base.getPropertyValue(obj);

            // Anything other than a Point3dCollection, including null, gives null.
            if (value is Acad.Geometry.Point3dCollection)
            {
                Acad.Geometry.Point3dCollection rawPoints;
                rawPoints = value as Acad.Geometry.Point3dCollection;

                if (AnnoPerScaleRep.Utilities.doesEntitySupportCannoscale(obj))
                {
                    return packageVertices(rawPoints);
                }
                // An unsupported scale still yields one entry per vertex, so the list length
                // matches the real vertex count and only the coordinates are withheld.
                return packageUnsupportedScaleMessage(rawPoints);
            }
            return null;
        }

        private object packageVertices(Acad.Geometry.Point3dCollection rawVertices)
        {
            AnnoPerScaleRep.Point3dCollection  vertices = new AnnoPerScaleRep.Point3dCollection();
            IEnumerator iterRawVertices = rawVertices.GetEnumerator();

            while (iterRawVertices.MoveNext())
            {
                // The enumerator yields object, so each vertex reaches the wrapper boxed.
                vertices.Add(new AnnoPerScaleRep.Point3d(iterRawVertices.Current));
            }
            return vertices;
        }

        private object packageUnsupportedScaleMessage(Acad.Geometry.Point3dCollection rawVertices)
        {
            AnnoPerScaleRep.Point3dCollection  vertices = new AnnoPerScaleRep.Point3dCollection();
            // One default-constructed wrapper is shared by every entry and holds no vertex data.
            AnnoPerScaleRep.Point3d rawPnt = new AnnoPerScaleRep.Point3d();
            AnnoPerScaleRep.Utilities.populateCollection(vertices, rawPnt, rawVertices.Count);
            return vertices;
        }
    }

    /// <summary>
    /// Provider factory instance for space interferences.
    /// </summary>
    public class SpaceInterferenceProviderFactory : _GInterferenceProviderFactory<Arch.DatabaseServices.SpaceInterference>
    {
    }
}
