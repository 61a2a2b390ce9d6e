using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AcadDbEntity = Autodesk.AutoCAD.DatabaseServices.Entity;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	#region Region

	/// <summary>
	/// Property provider generator for Region object.
	/// 
	/// <para>
	/// This class implementes the _GPropertyProviderFactory interface with the
	/// RegionpropertyProvider class as the concrete property provider.
	/// 
	/// </para>
	/// </summary>
	/// <remarks> 
	/// See the _GPropertyProviderFactory interface for the description of the methods
	/// implemented by this class.
	/// </remarks>
	/// 
    [System.CLSCompliant(false)]
	public class RegionPropertyProviderFactory : _GPropertyProviderFactory<RegionPropertyProvider, Region> 
	{
		#region Constructors
		/// <summary>
		/// Constructor for the RegionPropertyProviderFactory.
		/// </summary>
		public RegionPropertyProviderFactory() : base(Autodesk.Aec.PropertyCollectionBehaviorType.RemainsWhenEmpty)
		{
		}
		#endregion
	}
	#endregion

	#region Point2d
	/// <summary>
	/// Property provider generator for Point2d object.
	/// 
	/// <para>
	/// This class implementes the _GPropertyProviderFactory interface with the
	/// _GGenericPropertyProvider&lt;Point2d&gt; class as the template parameter representing
	/// the property provider.
	/// 
	/// </para>
	/// </summary>
	/// <remarks> 
	/// See the _GPropertyProviderFactory interface for the description of the methods
	/// implemented by this class.
	/// </remarks>
	/// 
    [System.CLSCompliant(false)]
	public class Point2dPropertyProviderFactory : _GPropertyProviderFactory<_GGenericPropertyProvider<Point2d>,Point2d> 
	{
		#region Constructors
		/// <summary>
		/// Constructor for the Point2dPropertyProviderFactory.
		/// </summary>
		public Point2dPropertyProviderFactory() : base(Autodesk.Aec.PropertyCollectionBehaviorType.None)
		{
		}
		#endregion
	}
	#endregion

	#region Vector2d
	/// <summary>
	/// Property provider generator for Vector2d object.
	/// 
	/// <para>
	/// This class implementes the _GPropertyProviderFactory interface with the
	/// _GGenericPropertyProvider&lt;Vector2d&gt; class as the template parameter representing
	/// the property provider.
	/// 
	/// </para>
	/// </summary>
	/// <remarks> 
	/// See the _GPropertyProviderFactory interface for the description of the methods
	/// implemented by this class.
	/// </remarks>
	/// 
    [System.CLSCompliant(false)]
	public class Vector2dPropertyProviderFactory : _GPropertyProviderFactory<_GGenericPropertyProvider<Vector2d>,Vector2d> 
	{
		#region Constructors
		/// <summary>
		/// Constructor for the Vector2dPropertyProviderFactory.
		/// </summary>
		public Vector2dPropertyProviderFactory() : base(Autodesk.Aec.PropertyCollectionBehaviorType.None)
		{
		}
		#endregion
	}
	#endregion

	#region FeatureControlFrame

	/// <summary>
	/// Object properties for a feature control frame. Only a Location property is listed.
	/// </summary>
	[System.CLSCompliant(false)]
    public class FeatureControlFrameProperties : 
        _GSimpleObjectProperties<FeatureControlFrame>
    {
        #region Constructors
		public FeatureControlFrameProperties() : base() {}
		
        public FeatureControlFrameProperties(object obj) : base(obj) {}
		
        public FeatureControlFrameProperties(object obj, Autodesk.Aec.PropertyManagement.IObjectProperties parent) : base(obj, parent) {}
		#endregion
        #region Overrides
        /// <summary>
        /// Returns the localized name of this object properties.
        /// </summary>
        /// <returns>A localized string.</returns>
        protected override string getLocalString()
        {
            // Uses the provider's own name, so the tree entry and this property group show the
            // same text.
            return FeatureControlFramePropertyProvider.getLocalizedName();
        }
		
		protected override void addPropertyDescriptors()
        {
			// This is the only descriptor added, so Location is the single property shown for the
			// frame.
			m_properties.Add(new AnnoPerScaleRepPoint3dDescriptor(typeof(FeatureControlFrame), "Location"));
		}
        #endregion
    }
	/// <summary>
	/// Property provider generator for FeatureControlFrame object.
	/// 
	/// <para>
	/// This class implementes the _GPropertyProviderFactory interface with the
	/// FeatureControlFramePropertyProvider class as the template parameter representing
	/// the property provider.
	/// 
	/// </para>
	/// </summary>
	/// <remarks> 
	/// See the _GPropertyProviderFactory interface for the description of the methods
	/// implemented by this class.
	/// </remarks>
	[System.CLSCompliant(false)]
	public class FeatureControlFramePropertyProviderFactory : _GPropertyProviderFactory<FeatureControlFramePropertyProvider,FeatureControlFrame>
	{
		#region Constructors
		/// <summary>
		/// Constructor for the FeatureControlFramePropertyProviderFactory.
		/// </summary>
		public FeatureControlFramePropertyProviderFactory() : base(Autodesk.Aec.PropertyCollectionBehaviorType.RemainsWhenEmpty)
		{
		}
		#endregion
	}

	/// <summary>
	/// Property provider for the FeatureControlFrame object.
	/// </summary>
	[System.CLSCompliant(false)]
	public class FeatureControlFramePropertyProvider : _GSimplePropertyProvider<FeatureControlFrameProperties, FeatureControlFrame> 
	{ 
		#region Constructors
		public FeatureControlFramePropertyProvider() : base() {}
		
		public FeatureControlFramePropertyProvider(object obj1, object obj2, Autodesk.Aec.PropertyManagement.IPropertyProvider parentProvider) : base(obj1, obj2, parentProvider) {}
		#endregion
		#region Overrides
        /// <summary>
        /// Utilize LocalizableString to search strings in localized resource dll and return the result.
        /// </summary>
        /// <returns>The string predefined in localized resource dll.</returns>
        internal static string getLocalizedName()
        {
            // The id has to match an entry in the sys16 common resource dll. A new
            // LocalizableString is built on every call and nothing is cached.
            LocalizableString locName = new LocalizableString(LocalizableString.CommonResourceDll.sys16, (uint)Constants.IDS_OPM_TOLERANCE_NAME);

            return locName.LocalText;
        }
        /// <summary>
        /// Returns the localized name of the feature control frame property provider.
        /// </summary>
        /// <returns>The localized name of this provider.</returns>
        protected override string getLocalString()
        {
            return getLocalizedName();
        }
		#endregion
        /// <summary>
        /// These values are resource ids in the sys16 common resource dll, not plain counters. They
        /// must stay in step with that dll.
        /// </summary>
        internal enum Constants
        {
            IDS_OPM_TOLERANCE_NAME = 314
        }
    }
	#endregion

	#region PropertySetObjectProperties
	/// <summary>
	/// Object properties for one attached property set, identified by the PropertySet id. Raw and
	/// formatted values are cached per descriptor instance by collectValues.
	/// </summary>
	public class PropertySetObjectProperties : SimpleObjectProperties
    {
        public PropertySetObjectProperties(object obj) : base(obj)
        {
            initialize();
        }
        public PropertySetObjectProperties(object obj, Autodesk.Aec.PropertyManagement.IObjectProperties parent) : base(obj,parent)
        {
            initialize();
        }
        /// <summary>
        /// ClassType is always set. m_entityId is filled only when the root of the parent chain is
        /// an AutocadObjectProperties, so values can be read for an object id such as a table
        /// record or an empty block. Otherwise it stays null.
        /// </summary>
        void initialize()
        {
            ClassType = typeof(Autodesk.Aec.PropertyData.DatabaseServices.PropertySet);
            if (Parent != null)
            {
                Autodesk.Aec.PropertyManagement.IObjectProperties top = Parent;
                // get the top most property to check if  this 
                // if the property set is for a entity or for a objectid
                // (a table record or a empty block)
                while (top.Parent != null)
                {
                    top = top.Parent;
                }
                if (top is AutocadObjectProperties)
                {
                    AutocadObjectProperties acadObjProps = top as AutocadObjectProperties;
                    m_entityId = acadObjProps.TargetObjectId;
                }
            }
        }

        /// <summary>
        /// Descriptors are built once. Later calls return at once even if PropertySet has changed
        /// since, so PropertySet must be set before the first call.
        /// </summary>
        public override void collectPropertyDescriptors()
        {
            // if the descriptorsAlready exists, no need to regetthem
            if (m_properties != null)
            {
                return;
            }

            // otherwise get new descriptors
            m_properties  = new System.Collections.ArrayList();
            // A null target leaves an empty list rather than null, so later calls still take the
            // early return.
            if (TargetObject == null)
            {
                return;
            }
            // A set count of 1 gives each new descriptor a single slot. It is filled at m_index,
            // which is 0 unless the public createPropertyDescriptors overload set it.
            createPropertyDescriptors(PropertySet, 1, ref m_properties);
        }
        /// <summary>
        /// The caches are cleared first because HybridDictionary.Add throws on a key that is
        /// already present. With a null PropertySet both caches end up empty and the method returns
        /// true.
        /// </summary>
        public override bool collectValues()
        {
            bool succeeded = true;
            // Clear previous cached value
            m_propValues.Clear();
            m_formattedValues.Clear();

            Autodesk.AutoCAD.Runtime.ErrorStatus es = ErrorStatus.OK;

            if(!PropertySet.IsNull)
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager transMan = Autodesk.Aec.PropertyManagement.PropertyUtilities.getTransactionManager(PropertySet);
                // Everything read below happens inside this transaction. It is committed on
                // success and aborted before the exception is rethrown.
                Transaction trans = Autodesk.Aec.PropertyManagement.PropertyUtilities.startTransaction(transMan);
                DBObject obj = null;
                try
                {
                    obj = Autodesk.Aec.PropertyManagement.PropertyUtilities.getObject(PropertySet, transMan);
                    Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propSet = obj as Autodesk.Aec.PropertyData.DatabaseServices.PropertySet;
                    succeeded = collectValues(propSet);
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.commit(trans);
                }
                catch (System.Exception)
                {
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.abort(trans);
                    throw;
                }
                finally
                {
                    // The opened object is released before the transaction that opened it is
                    // disposed.
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.disposeOfObject(obj);
                    Autodesk.Aec.PropertyManagement.PropertyUtilities.dispose(trans);
                }
            }

            // Report errors.
            if (es != ErrorStatus.OK)
            {
                throw new Autodesk.AutoCAD.Runtime.Exception(es);
            }

            return succeeded;
        }

        /// <summary>
        /// FormatValues defaults to true, so callers get the display string unless it was switched
        /// off.
        /// </summary>
        public override object getValue(Autodesk.Aec.PropertyManagement.IPropertyDescriptor propDesc)
        {
            if (m_formatValues)
            {
                return getFormattedValue(propDesc);
            }
            return base.getValue(propDesc);
        }

        /// <summary>
        /// Returns the string cached by collectValues for this descriptor. A cached value that is
        /// not a string comes back as null.
        /// </summary>
        public override string getFormattedValue(Autodesk.Aec.PropertyManagement.IPropertyDescriptor propDesc)
        {
            try
            {
                return m_formattedValues[propDesc] as string;
            }
            catch (System.IndexOutOfRangeException)
            {
            }

            return base.getValue(propDesc).ToString();
        }
        /// <summary>
        /// This must be set before collectPropertyDescriptors runs. A null id yields no descriptors
        /// at all.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.ObjectId PropertySet
        {
            get {return m_propSetId;}
            set { m_propSetId = value;}
        }
        public bool FormatValues
        {
            get {return m_formatValues;}
            set { m_formatValues = value;}
        }
		/// <summary>
		/// The slot in every PropertySetDescriptor that this set writes to and reads from.
		/// </summary>
		public int Index
		{
			get{return m_index;}
		}
		/// <summary>
		/// Retrieve the target object that had the properties set to be displayed.
		/// If a ObjectId is found, then it is wrapped into a DatabaseServices::ObjectId class.
		/// And the ObjectId could be block reference Path based. (LinkID, BlockRefPath)
		/// otherwise returns the target object .
		/// </summary>
		public object TrueTargetObject
		{
			// Prefers the root object's id when one was found and is not null, so per-object
			// values resolve against it.
			get{
                if (m_entityId !=null && !m_entityId.Id.IsNull)
				{
					return m_entityId;
				}
                return TargetObject;
			}
		}
		/// <summary>
		/// Several sets can share one descriptors list. Each passes its own index and the same
		/// setCount, so a property name found in two sets (setCount 2, index 0 and 1) becomes one
		/// descriptor with both slots filled.
		/// </summary>
		public void createPropertyDescriptors( Autodesk.Aec.PropertyManagement.SimplePropertyProvider.ObjectIndex index, int setCount, ref System.Collections.ArrayList descriptors)
		{
			m_index = (int) index;
			createPropertyDescriptors(m_propSetId, setCount, ref descriptors);
		}

        /// <summary>
        /// Add throws ArgumentException if this descriptor already has a value. Call removeProperty
        /// first to replace one.
        /// </summary>
        public void setValue(PropertySetsDescriptor propDesc, object objValue)
        {
            m_propValues.Add(propDesc, objValue);
        }

		/// <summary>
		/// Opens the id in its own transaction. Anything that is not an ObjectId, or that fails to
		/// open, gives false.
		/// </summary>
		public static bool isPropertySet(object obj)
		{			
			bool isPropSet = false;
			
			if (obj != null && obj is ObjectId)
			{
				ObjectId id = (ObjectId) obj;
				TransactionManager transMan = Autodesk.Aec.PropertyManagement.PropertyUtilities.getTransactionManager(id);
				Transaction trans = Autodesk.Aec.PropertyManagement.PropertyUtilities.startTransaction(transMan);

				try
				{
					DBObject dbObj = Autodesk.Aec.PropertyManagement.PropertyUtilities.getObject(id, transMan);
                    if (dbObj is Autodesk.Aec.PropertyData.DatabaseServices.PropertySet)
						isPropSet = true;

					Autodesk.Aec.PropertyManagement.PropertyUtilities.commit(trans);
				}
				catch
				{
					// Any failure while opening counts as "not a property set", and the exception
					// is not rethrown.
					Autodesk.Aec.PropertyManagement.PropertyUtilities.abort(trans);
				}
				finally
				{
					Autodesk.Aec.PropertyManagement.PropertyUtilities.dispose(trans);
				}
			}

			return isPropSet;
		}

        /// <summary>
        /// HybridDictionary.Remove ignores keys it does not hold, so removing an absent descriptor
        /// does nothing.
        /// </summary>
        public void removeProperty(Autodesk.Aec.PropertyManagement.IPropertyDescriptor propDesc)
        {
            m_propValues.Remove(propDesc);
            m_formattedValues.Remove(propDesc);
        }
        ////////////////////////////////////////////////////////////////
        // Private methods
        ////////////////////////////////////////////////////////////////
		private void createPropertyDescriptors( ObjectId objId, int setCount, ref System.Collections.ArrayList descriptors)
		{
			// Accepts a PropertySet, whose definition is then used, or a PropertySetDefinition
			// directly. A null id adds nothing.
			Autodesk.AutoCAD.Runtime.ErrorStatus es = ErrorStatus.OK;
			if (!objId.IsNull)
			{
				TransactionManager transMan = Autodesk.Aec.PropertyManagement.PropertyUtilities.getTransactionManager(objId);
				Transaction trans = Autodesk.Aec.PropertyManagement.PropertyUtilities.startTransaction(transMan);
	            DBObject obj = null;
				try
				{
					obj = Autodesk.Aec.PropertyManagement.PropertyUtilities.getObject(objId, transMan);			
					if(obj is Autodesk.Aec.PropertyData.DatabaseServices.PropertySet)
					{
						Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propSet = obj as Autodesk.Aec.PropertyData.DatabaseServices.PropertySet;				
						createPropertyDescriptors(propSet.PropertySetDefinition, setCount, ref descriptors);
					}else if(obj is Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition)
					{
						Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition propSetDef = obj as Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition;
						createPropertyDescriptors(propSetDef, setCount, ref descriptors);
					}else
					{
						// This error is raised only after the transaction is committed and
						// disposed, from the check below the try block.
						es = ErrorStatus.WrongObjectType;
					}
					Autodesk.Aec.PropertyManagement.PropertyUtilities.commit(trans);				
				}
				catch (System.Exception)
				{
					Autodesk.Aec.PropertyManagement.PropertyUtilities.abort(trans);
					throw;
				}
				finally
				{
					Autodesk.Aec.PropertyManagement.PropertyUtilities.disposeOfObject(obj);
					Autodesk.Aec.PropertyManagement.PropertyUtilities.dispose(trans);
				}
			}

			// Report errors.
			if (es != ErrorStatus.OK)
			{
				throw new Autodesk.AutoCAD.Runtime.Exception(es);
			}
		}

		/// <summary>
		/// Merges by name with a case-sensitive ==. A matching descriptor gets slot m_index filled;
		/// otherwise a new descriptor with setCount slots is added. m_index must be below setCount,
		/// or the ArrayList indexer in add throws ArgumentOutOfRangeException.
		/// </summary>
		private void createPropertyDescriptors(Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition propSetDef, int setCount, ref System.Collections.ArrayList descriptors)
		{			
			bool exists = false;
			System.Collections.IEnumerator e = propSetDef.Definitions.GetEnumerator();
			while (e.MoveNext())
			{				
				exists = false;
				Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition propDef = e.Current as Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition;
				foreach (PropertySetDescriptor psd in descriptors)
				{
					if(psd.Name == propDef.Name)
					{
						psd.add(m_index, propDef, m_propSetId, TargetObject, TrueTargetObject);
						exists = true;
						break;
					}
				}
				if(!exists)
				{
                    PropertySetDescriptor info = new PropertySetDescriptor(propDef, setCount);
                    info.add(m_index, propDef, m_propSetId, TargetObject, TrueTargetObject);
					descriptors.Add(info);
				}
			}
		}
		/// <summary>
		/// Collect all property values by using each PropertyDefinition Id hold in PropertySetDescriptors.
		/// </summary>
		/// <param name="propSet">The source PropertySet</param>
		/// <returns>
		/// Returns whether the collection operation is succeeded. Fail to get any value will result in return false.
		/// </returns>
		private bool collectValues(Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propSet)
        {
		// A failing descriptor does not stop the loop. It is left out of both caches, and the
		// overall result becomes false.
		bool succeeded = true;
		foreach (PropertySetDescriptor propDesc in m_properties)
		{
			try
			{
				// Get Raw value
				object tempResult = null;
				string tempFormatted = string.Empty;

				// Resolve ObjectId, index, propertyDefinition
				propDesc.getValues(propSet, m_index, ref tempResult, ref tempFormatted );

				// Both Add calls run only after getValues returns, so a throwing descriptor leaves
				// no half entry.
				m_propValues    .Add(propDesc, tempResult  );

				// Get Formatting info
				m_formattedValues.Add(propDesc, tempFormatted );
			}
			catch (System.Exception)
			{
				succeeded = false;
			}
		}
			return succeeded;
        }

        /// <summary>
        /// Parent is null here, so initialize only sets ClassType.
        /// </summary>
        private PropertySetObjectProperties()
        {
            initialize();
        }

        /// <summary>
        /// Keyed by descriptor instance, not by property name.
        /// </summary>
        System.Collections.Specialized.HybridDictionary m_formattedValues = new System.Collections.Specialized.HybridDictionary();
        Autodesk.AutoCAD.DatabaseServices.ObjectId m_propSetId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        bool m_formatValues = true;
        /// <summary>
        /// Stays null unless the root parent is an AutocadObjectProperties.
        /// </summary>
        Autodesk.Aec.DatabaseServices.ObjectId m_entityId;
		/// <summary>
		/// 0 by default, which matches the single slot made by collectPropertyDescriptors.
		/// </summary>
		int m_index;
    }

    /// <summary>
    /// One descriptor per property name, holding one PropertySetDescriptorInfo slot per set index.
    /// It acts as its own value provider.
    /// </summary>
    public class PropertySetDescriptor : Autodesk.Aec.PropertyManagement.SimplePropertyDescriptor, Autodesk.Aec.PropertyManagement.IPropertyValueProvider
    {
        System.Collections.ArrayList m_info;

        protected PropertySetDescriptor()
        {
        }
		/// <summary>
		/// Create a PropertySetDescriptor by using the source Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition.
		/// </summary>
		/// <param name="propDef">The source Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition</param>
		/// <param name="nSetCount">
		/// <para>
		/// The number of the PropertySetDescriptor that this descriptor will contain. 
		/// The value are normally two , for example, some property would want get the value from 
		/// both an object property set and a object id property set, labeled as 
		/// target mode and source mode. Therefore the number of internal members 
		/// PropertySetDescriptorInfo will be two.
		/// </para>
		/// <para>
		/// The order of the two mode would be target first, source second.
		/// </para>
		/// 
		/// </param>
        public PropertySetDescriptor(Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition propDef, int nSetCount)
        {
            Name            = propDef.Name;
            DisplayName     = Name;
            Description     = propDef.Description;
 
            // The data type picks the editor and the declared return type. Types not listed fall
            // back to a text editor with Object.
            switch (propDef.DataType)
            {
                case Autodesk.Aec.PropertyData.DataType.Text:
                case Autodesk.Aec.PropertyData.DataType.AlphaIncrement:
                    EditorType      = toEditorString(Autodesk.Aec.UserInterfaceEditorType.Textbox);
                    ReturnType      = typeof(string).FullName;
                    break;

 
                case Autodesk.Aec.PropertyData.DataType.Real:
                    EditorType      = toEditorString(Autodesk.Aec.UserInterfaceEditorType.Numericbox);
                    ReturnType      = typeof(double).FullName;
                    break;


                case Autodesk.Aec.PropertyData.DataType.TrueFalse:
                    EditorType      = toEditorString(Autodesk.Aec.UserInterfaceEditorType.Checkbox);
                    ReturnType      = typeof(bool).FullName;
                    break;

                case Autodesk.Aec.PropertyData.DataType.Integer:
                case Autodesk.Aec.PropertyData.DataType.AutoIncrement:
                    EditorType      = toEditorString(Autodesk.Aec.UserInterfaceEditorType.Integerbox);
                    ReturnType      = typeof(int).FullName;
                    break;

                default:
                    EditorType      = toEditorString(Autodesk.Aec.UserInterfaceEditorType.Text);
                    ReturnType      = typeof(Object).FullName;
                    break;
            }

			ValueProvider	= this;
			
			m_info	= new System.Collections.ArrayList();
			// The slots start as default infos. add replaces one by index, and the count never
			// changes afterwards.
			for (int i = 0; i < nSetCount; ++i)
			{
				m_info.Add(new PropertySetDescriptorInfo());
			}
        }
        /// <summary>
        /// The slot comes from indexOf. -1, or an index past the last slot, yields null and no read is made.
        /// </summary>
        public object getPropertyValue(object obj)
        {
            int i = indexOf(obj);

            if (i < 0 || i >= m_info.Count)
            {
                return null;
            }
            
            PropertySetDescriptorInfo  info     = m_info[i] as PropertySetDescriptorInfo;
            
            return getValueAt(info);
        }
        /// <summary>
        /// A descriptor with no slots is always visible. Otherwise it is visible when any slot is.
        /// </summary>
        public bool IsVisible
        {
            get
            {
			if (m_info == null || m_info.Count == 0)
				return true;
			
            foreach (PropertySetDescriptorInfo info in m_info)
            {
                if (info.IsVisible)
                {
                    return true;
                }
            }
            return false;
            }
        }
		/// <summary>
		/// Set up the PropertySetDescriptor information.
		/// </summary>
		/// <param name="index">The objects from where the source PropertySet read the info.</param>
		/// <param name="propDef">The source PropertyDefinition</param>
		/// <param name="propSetId">The objectId of the source PropertySet</param>
		/// <param name="setOwner">Tell from which object, the values are read.</param>
		/// <param name="targetObject">Usually the overall target object, the object that holds the PropertySet.</param>
        public void add(int index, Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition propDef, Autodesk.AutoCAD.DatabaseServices.ObjectId propSetId, object setOwner, object targetObject)
        {
            // The index must lie in [0, slot count); the ArrayList indexer throws
            // ArgumentOutOfRangeException otherwise.
            m_info[index]			= new PropertySetDescriptorInfo(propDef, propSetId, setOwner, targetObject);
        }
		/// <summary>
		/// Get raw value from source PropertySet by using the current PropertyDefinition.
		/// Once the value is read, it will be converted using this PropertySetDescriptor's
		/// format id and sub-format id.
		/// </summary>
		/// <param name="propSet">
		/// The source PropertySet
		/// </param>
		/// <param name="index">
		/// The index of the target objects that this PropertyDefinition will be used on.
		/// </param>
		/// <param name="value">
		/// The raw value retrieved.
		/// </param>
		/// <param name="formattedValue">
		/// The formatted value that this PropertySetDescriptor can provide.
		/// </param>
		public void getValues(Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propSet, int index, ref object value, ref string formattedValue)
		{
			if( index < 0 || index >= m_info.Count )
			{
				throw new System.ArgumentOutOfRangeException();
			}
			
			PropertySetDescriptorInfo info = m_info[index] as PropertySetDescriptorInfo;
			
			// An Id of -1 gives a null value and an empty string, and the property set is not
			// read.
			if( info.Id == -1 )
			{
				value = null;
				formattedValue = string.Empty;
				return;
			}

			Autodesk.Aec.PropertyData.DatabaseServices.PropertyValueUnitPair pair	= new Autodesk.Aec.PropertyData.DatabaseServices.PropertyValueUnitPair();
			try
			{
                // An AutoCAD exception from the read is not rethrown. Its status goes to
                // FormatValue, so the text reflects the error and the value is taken from the
                // empty pair. Other exceptions propagate.
                Autodesk.AutoCAD.Runtime.ErrorStatus es = ErrorStatus.OK;
				try
				{
                    if(info.IsAutomatic)
                    {
                        object obj  = info.TargetObject;
						// An Aec ObjectId is used as is. An AutoCAD ObjectId, or a DBObject's
						// ObjectId, is converted to obtain its BlockRefPath. Any other target is
						// read without a target.
						if (obj is Autodesk.Aec.DatabaseServices.ObjectId)
						{
                            Autodesk.Aec.DatabaseServices.ObjectId aecId = obj as Autodesk.Aec.DatabaseServices.ObjectId;
							pair = propSet.GetValueAndUnitAt( aecId.Id, aecId.BlockRefPath, info.Id);
						}
						else if (obj is Autodesk.AutoCAD.DatabaseServices.ObjectId)
						{
							Autodesk.Aec.DatabaseServices.ObjectId aecId  = Autodesk.Aec.PropertyManagement.PropertyUtilities.asAecObjectId((Autodesk.AutoCAD.DatabaseServices.ObjectId)obj);
							pair = propSet.GetValueAndUnitAt(aecId.Id, aecId.BlockRefPath, info.Id);
						}
						else if (obj is Autodesk.AutoCAD.DatabaseServices.DBObject)
						{
							Autodesk.Aec.DatabaseServices.ObjectId aecId  = Autodesk.Aec.PropertyManagement.PropertyUtilities.asAecObjectId(((Autodesk.AutoCAD.DatabaseServices.DBObject)obj).ObjectId);
							pair = propSet.GetValueAndUnitAt(aecId.Id, aecId.BlockRefPath, info.Id);
						}
						else
							pair = propSet.GetValueAndUnitAt(info.Id);
                    }else
                    {
			            pair = propSet.GetValueAndUnitAt( info.Id);
                    }
				}catch(Autodesk.AutoCAD.Runtime.Exception except)
				{
					es = except.ErrorStatus;
				}
				formattedValue			= Autodesk.Aec.PropertyData.DatabaseServices.PropertyDataServices.FormatValue(info.FormatId, pair.UnitType, pair.Value, es ).ToString();
				value					= pair.Value;
			}
			finally
			{			
				// The pair is disposed even when formatting throws.
				Autodesk.Aec.PropertyManagement.PropertyUtilities.disposeOfObject(pair);
			}
		}
		/// <summary>
		/// No transaction is opened here, so propSet must already be open. Read errors propagate to
		/// the caller.
		/// </summary>
		public void getValue(Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propSet, int index, ref object value)
		{
			if( index < 0 || index >= m_info.Count )
			{
				throw new System.ArgumentOutOfRangeException();
			}
			
			PropertySetDescriptorInfo info = m_info[index] as PropertySetDescriptorInfo;
			
			if( info.Id == -1 )
			{
				value = null;
				return;
			}

				if(info.IsAutomatic)
				{
                    object obj  = info.TargetObject;
					if (obj is Autodesk.Aec.DatabaseServices.ObjectId)
					{
                        Autodesk.Aec.DatabaseServices.ObjectId aecId = obj as Autodesk.Aec.DatabaseServices.ObjectId;
						value = propSet.GetAt(aecId.Id, aecId.BlockRefPath, info.Id);
					}
					else if (obj is Autodesk.AutoCAD.DatabaseServices.ObjectId)
					{
						Autodesk.Aec.DatabaseServices.ObjectId aecId  = Autodesk.Aec.PropertyManagement.PropertyUtilities.asAecObjectId((Autodesk.AutoCAD.DatabaseServices.ObjectId)obj);
						value = propSet.GetAt(aecId.Id, aecId.BlockRefPath, info.Id);
					}
					else if (obj is Autodesk.AutoCAD.DatabaseServices.DBObject)
					{
						Autodesk.AutoCAD.DatabaseServices.DBObject dbObj = obj as Autodesk.AutoCAD.DatabaseServices.DBObject;
						value = propSet.GetAt(info.Id, dbObj);
					}
					else
						value = propSet.GetAt(info.Id);
				}else
				{
					value = propSet.GetAt(info.Id);
				}
		}
        /// <summary>
        /// Returns the enum member's name, for example Textbox becomes "Textbox".
        /// </summary>
        protected string toEditorString(Autodesk.Aec.UserInterfaceEditorType type)
        {
            return System.Enum.GetName(typeof(Autodesk.Aec.UserInterfaceEditorType), type);
        }
		/// <summary>
		/// Search for the target object inside the internal PropertySet metainfo.
		/// 
		/// <para>
		/// A target object can be either a Autodesk.Aec.DatabaseServices.ObjectId, a Autodesk.AutoCAD.DatabaseServices.DBObject
		/// , a Autodesk.AutoCAD.DatabaseServices.ObjectId or a Autodesk.AutoCAD.DatabaseServices.DatabaseObjectId.
		/// 
		/// </para>
		/// <para>
		/// Each of these target objects will separate the inernal PropertySetDescriptorInfo into 
		/// two categories. When a target object is Autodesk.AutoCAD.DatabaseServices.DBObject, the 
		/// looking up stopped at DBObject.ObjectId level, not on the document level. Therefore
		/// all DBObject are in fact treated as from the same document. The same rule applies
		/// to the document's internal TransactionManager.
		/// 
		/// </para>
		/// </summary>
		/// <param name="obj">The target object that property handles. </param>
		/// <returns>The index of the target object in the internal property set descriptors, -1 if not found.</returns>
        protected int indexOf(object obj)
        {
            // Returns the first slot whose info handles obj. Failing that, obj is tried as an
            // integer index: an int 1 gives 1, and Convert.ToInt32(null) gives 0. A failed cast
            // gives -1.
            int i = -1;
            
            if (obj != null)
            {
                for (int j = 0; j < m_info.Count; ++ j)
                {
                    PropertySetDescriptorInfo info = m_info[j] as PropertySetDescriptorInfo;

					if (info.handlesObject(obj))
					{
						return j;
					}
                }
            }
            try
            {
                i       = System.Convert.ToInt32(obj);
            }
            catch (System.InvalidCastException ice)
            {
                System.Diagnostics.Debug.WriteLine("Cannot convert obj to int : " + ice.Message);
            }
            return i;
        }
		/// <summary>
		/// Get the value from the PropertySetDescriptorInfo with the associated property set,
		/// using the specified PropertyDefinition, read from the specified targetObject.
		/// The targetObject should be consistent with what is specified in info.TargetMode. 
		/// If info.IsAutomatic is true, then targetObject shouldn't be null. 
		/// Otherwise, targetObject value is not checked.
		/// 
		/// </summary>
		/// <param name="info">The PropertySetDescriptorInfo containing one ObjectId, and one PropertyDefinition.</param>
		/// <returns></returns>
        protected object getValueAt(PropertySetDescriptorInfo info)
        {
            // Opens its own transaction on the slot's property set. A null property set id gives
            // null.
            if (info.Id == -1)
            {
                return null;
            }
            object result = null;
            
            Autodesk.AutoCAD.Runtime.ErrorStatus es = ErrorStatus.OK;

            if (!info.PropertySet.IsNull)
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager transMan = Autodesk.Aec.PropertyManagement.PropertyUtilities.getTransactionManager(info.PropertySet);
                  Transaction    trans           = Autodesk.Aec.PropertyManagement.PropertyUtilities.startTransaction(transMan);
                  DBObject       obj             = null;
                  try
                  {
                      obj = Autodesk.Aec.PropertyManagement.PropertyUtilities.getObject(info.PropertySet, transMan);
                Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propSet  = obj as Autodesk.Aec.PropertyData.DatabaseServices.PropertySet;

				// Same target dispatch as getValue, including the DBObject case.
				if(info.IsAutomatic)
				{
                    object target  = info.TargetObject;
					if (target is Autodesk.Aec.DatabaseServices.ObjectId)
					{
                        Autodesk.Aec.DatabaseServices.ObjectId aecId = target as Autodesk.Aec.DatabaseServices.ObjectId;
						result = propSet.GetAt(aecId.Id, aecId.BlockRefPath, info.Id);
					}
					else if (target is Autodesk.AutoCAD.DatabaseServices.ObjectId)
					{
						Autodesk.Aec.DatabaseServices.ObjectId aecId = Autodesk.Aec.PropertyManagement.PropertyUtilities.asAecObjectId((Autodesk.AutoCAD.DatabaseServices.ObjectId)target);
						result = propSet.GetAt(aecId.Id, aecId.BlockRefPath, info.Id);
					}
					else if (target is Autodesk.AutoCAD.DatabaseServices.DBObject)
					{
						Autodesk.AutoCAD.DatabaseServices.DBObject dbObj = target as Autodesk.AutoCAD.DatabaseServices.DBObject;
						result = propSet.GetAt(info.Id, dbObj);
					}
					else
						result = propSet.GetAt(info.Id);
				}else
				{
					result						= propSet.GetAt(info.Id);
				}	
                	Autodesk.Aec.PropertyManagement.PropertyUtilities.commit(trans);
				}
				catch (System.Exception)
				{
					Autodesk.Aec.PropertyManagement.PropertyUtilities.abort(trans);
					// The transaction is aborted before rethrowing, and the object and transaction
					// are still released in finally.
					throw;
				}
				finally
				{
					Autodesk.Aec.PropertyManagement.PropertyUtilities.disposeOfObject(obj);
					Autodesk.Aec.PropertyManagement.PropertyUtilities.dispose(trans);
				}
            }

            // Report errors.
            if (es != ErrorStatus.OK)
            {
                throw new Autodesk.AutoCAD.Runtime.Exception(es);
            }
            return result;
        }
    }
	#endregion

	#region PolyfaceMeshPropertyProviderFactory

	/// <summary>
	/// Property provider generator for PolyfaceMesh object.
	/// 
	/// <para>
	/// This class implementes the _GPropertyProviderFactory interface with the
	/// PolyfaceMeshPropertyProvider class as the concrete property provider.
	/// </para>
	/// </summary>
	/// <remarks> 
	/// See the _GPropertyProviderFactory interface for the description of the methods
	/// implemented by this class.
	/// </remarks>
    [System.CLSCompliant(false)]
	public class PolyfaceMeshPropertyProviderFactory : _GPropertyProviderFactory<PolyfaceMeshPropertyProvider, PolyFaceMesh>
	{
		#region Constructors
		/// <summary>
		/// Constructor for the PolyfaceMeshPropertyProviderFactory.
		/// </summary>
		public PolyfaceMeshPropertyProviderFactory() : base(Autodesk.Aec.PropertyCollectionBehaviorType.RemainsWhenEmpty)
		{
		}
		#endregion
	}
	#endregion
}
