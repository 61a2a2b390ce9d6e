/*
 * Exposes a read-only "BoundSpaces" property for plain AutoCAD entities, meaning ids whose class
 * derives from the AutoCAD Entity class but not from the AEC Entity class. The factory accepts a
 * pair of objects only when each is null or an object id. It then builds the provider, whose
 * object-properties class registers a single BoundSpacesDescriptor. When the value is asked for,
 * the descriptor turns the incoming id into an AEC ObjectId. It opens the entity in a short
 * transaction and asks Utility.GetAutomaticallyBoundSpaces for the entity's automatic space
 * boundary setting.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.BoundSpaces
{
	/// <summary>
	/// Serves the BoundSpaces value and also holds the static id and type checks that the factory
	/// reuses.
	/// </summary>
	public class BoundSpacesDescriptor:
		SimplePropertyDescriptor,
		IPropertyValueProvider
	{
		private enum Constants
		{
			IDS_AECXBASE_OPM_BOUND_SPACES = 21790,
		}

		/// <summary>
		/// The display name comes from the AECXBASE resource and doubles as the description.
		/// Setting ValueProvider to this routes value requests back into getPropertyValue.
		/// </summary>
		public BoundSpacesDescriptor ()
		{
			this.Name = "BoundSpaces";
			LocalizableString ls =
				new LocalizableString (
					LocalizableString.CommonResourceDll.AECXBASE,
					(UInt32)Constants.IDS_AECXBASE_OPM_BOUND_SPACES);
			this.DisplayName = ls.LocalText;
			this.Description = this.DisplayName;
			ValueProvider = this;
		}

		/// <summary>
		/// Null gives null. An AutoCAD ObjectId is wrapped in an AEC ObjectId first. An AEC
		/// ObjectId is used as is, so its BlockRefPath is kept. Any other type of object also gives
		/// null.
		/// </summary>
		public virtual object getPropertyValue (object obj)
		{
			if (null == obj)
			{
				return null;
			}
			else if (PropertyUtilities.isObjectId (obj))
			{
				Autodesk.Aec.DatabaseServices.ObjectId objId = new Autodesk.Aec.DatabaseServices.ObjectId ((Autodesk.AutoCAD.DatabaseServices.ObjectId)obj);
				return getBoundSpacesFromObjectId (objId);
			}
			else if (PropertyUtilities.isAecObjectId(obj))
			{
				return getBoundSpacesFromObjectId ((Autodesk.Aec.DatabaseServices.ObjectId)obj);
			}

			return null;
		}

		/// <summary>
		/// This check looks only at the type and never opens anything. Null passes so that the
		/// factory can accept a pair in which only one object is present.
		/// </summary>
		internal static bool isValid (object obj)
		{
			if
			(
				null == obj ||
				PropertyUtilities.isObjectId(obj) ||
				PropertyUtilities.isAecObjectId(obj)
			)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// For example, an id whose class derives from the AutoCAD Entity class but not from the
		/// AEC Entity class gives true. An id whose class derives from both gives false. A null id
		/// gives false before its ObjectClass is read.
		/// </summary>
		internal static bool isValid(Autodesk.AutoCAD.DatabaseServices.ObjectId objId)
		{
			if (objId.IsNull)
				return false;

			if
			(
				objId.ObjectClass.IsDerivedFrom (RXObject.GetClass (typeof (Autodesk.Aec.DatabaseServices.Entity))) == false
				&&
				objId.ObjectClass.IsDerivedFrom (RXObject.GetClass (typeof (Autodesk.AutoCAD.DatabaseServices.Entity)))==true
			)
				return true;
			return false;
		}

		internal static bool isValid (Autodesk.Aec.DatabaseServices.ObjectId aecObjId)
		{
			return isValid (aecObjId.Id);
		}

		/// <summary>
		/// The caller must already have opened dbObj inside a transaction. The block reference path
		/// is passed along with the object to the utility, which fills bSpaces through its out
		/// parameter.
		/// </summary>
		protected object getBoundSpaces (
			Autodesk.AutoCAD.DatabaseServices.DBObject dbObj,
			Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection blockRefPath
		)
		{
			if (isValid (dbObj.Id) == false)
				return null;

			AutomaticSpaceBoundary bSpaces;
			Autodesk.Aec.DatabaseServices.Utility.GetAutomaticallyBoundSpaces (dbObj, blockRefPath, out bSpaces);
			return bSpaces;
		}

		/// <summary>
		/// The opened object and the transaction are disposed in finally whether the read succeeds
		/// or fails. A failure aborts the transaction instead of committing it.
		/// </summary>
		protected object getBoundSpacesFromObjectId (
			Autodesk.Aec.DatabaseServices.ObjectId objId)
		{
			if (isValid(objId) == false)
				return null;

			// Default is the value returned when opening or reading throws, because the catch
			// block swallows the exception and leaves bSpaces unchanged.
			AutomaticSpaceBoundary bSpaces = AutomaticSpaceBoundary.Default;
			if (!objId.Id.IsNull)
			{
				TransactionManager tm = PropertyUtilities.getTransactionManager (objId.Id);
				Transaction transaction = PropertyUtilities.startTransaction (tm);
				DBObject obj = null;
				try
				{
					obj = PropertyUtilities.getObject (objId.Id, tm);
					bSpaces = (AutomaticSpaceBoundary)getBoundSpaces (obj, objId.BlockRefPath);
					PropertyUtilities.commit (transaction);
				}
				catch
				{
					PropertyUtilities.abort (transaction);
				}
				finally
				{
					PropertyUtilities.disposeOfObject (obj);
					PropertyUtilities.dispose (transaction);
				}
			}
			return bSpaces;
		}
	}///BoundSpacesDescriptor

	/// <summary>
	/// Holds the property list for one target object. When it has no parent, it also takes its
	/// display name from the target's class.
	/// </summary>
	public class BoundSpacesObjectProperties:
		_GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.Entity>
	{
		internal enum Constants
		{
			AECB_STR_ENTITY = 13745,
		}

		public BoundSpacesObjectProperties (){}

		public BoundSpacesObjectProperties (object obj) : base(obj)
		{
			initializeDisplayName (obj);
		}

		public BoundSpacesObjectProperties(object obj, IObjectProperties parent) : base (obj, parent)
		{
			initializeDisplayName (obj);
		}

		/// <summary>
		/// Looks up the ClassDescriptor for the runtime type of obj and returns its localized name.
		/// Null input gives null.
		/// </summary>
		internal static string getDisplayName(object obj)
		{
			if (obj == null)
			{
				return null;
			}
			ClassDescriptor classDesc = PropertyUtilities.loadClassDescriptor (obj.GetType());
			return (classDesc.LocalName.LocalText);
		}
		
		private void initializeDisplayName (object obj)
		{
			// Set the display name only if there is no parent
			if (this.Parent == null)
			{
				string displayName = getDisplayName(obj);
				if (displayName != null)
				{
					this.DisplayName = displayName;
				}
			}
		}

		//IObjectProperties
		protected override string getLocalString()
		{
			LocalizableString ls = new LocalizableString(
				LocalizableString.CommonResourceDll.AECBASE, 
				(UInt32)Constants.AECB_STR_ENTITY);
			return ls.LocalText;
		}

		/// <summary>
		/// The BoundSpaces descriptor is the only property this class adds.
		/// </summary>
		protected override void addPropertyDescriptors()
		{
			m_properties.Add (new BoundSpacesDescriptor());
		}
	}///BoundSpacesObjectProperties

	/// <summary>
	/// Compares or collects BoundSpaces across two targets. At the top level, its label is taken
	/// from the first object that yields a display name.
	/// </summary>
	public class BoundSpacesPropertyProvider : 
		_GSimplePropertyProvider<BoundSpacesObjectProperties, Autodesk.AutoCAD.DatabaseServices.Entity>
	{
		public BoundSpacesPropertyProvider (object obj1, object obj2, IPropertyProvider parentProvider)
			: base (obj1, obj2, parentProvider, true, true)
		{
			// This runs only when there is no parent provider. The name of obj1 wins, and the name
			// of obj2 is used only when the name of obj1 is null.
			if (parentProvider == null)
			{
				string displayName1 = BoundSpacesObjectProperties.getDisplayName(obj1);
				string displayName2 = BoundSpacesObjectProperties.getDisplayName(obj2);
				
				if (displayName1 != null)
				{
					DisplayName = displayName1;
				}
				else
				if (displayName2 != null)
				{
					DisplayName = displayName2;
				}
			}
		}

		public BoundSpacesPropertyProvider() : base (true){}

		/// <summary>
		/// When at least one target resolves to a real id, the two target objects are compared
		/// directly. Otherwise the base comparison decides.
		/// </summary>
		public override bool arePropertiesEquivalent()
		{
			if (areObjectsValid())
			{
				return impArePropertiesEquivalent (m_objProps1.TargetObject, m_objProps2.TargetObject);
			}
			return base.arePropertiesEquivalent();
		}

		public override bool collectValues()
		{
			if (areObjectsValid())
			{
				return (base.collectValues (m_objProps1.TargetObject, m_objProps2.TargetObject));
			}
			return base.collectValues();
		}

		protected override string getLocalString()
		{
			LocalizableString ls = new LocalizableString(
				LocalizableString.CommonResourceDll.AECBASE, 
				(UInt32)BoundSpacesObjectProperties.Constants.AECB_STR_ENTITY);
			return ls.LocalText;
		}

		/// <summary>
		/// Gives true if either target gives a non-null id. For example, if the id of target 1 is
		/// set and the id of target 2 is null, the result is true. It gives false only when both
		/// ids are null.
		/// </summary>
		private bool areObjectsValid()
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId objId1 = PropertyUtilities.getObjectId (m_objProps1.TargetObject);
			Autodesk.AutoCAD.DatabaseServices.ObjectId objId2 = PropertyUtilities.getObjectId (m_objProps2.TargetObject);
			if (!objId1.IsNull || !objId2.IsNull)
			{
				return true;
			}
			return false;

		}
	}///BoundSpacesPropertyProvider

	/// <summary>
	/// Builds a BoundSpacesPropertyProvider only for inputs that are null or an object id.
	/// </summary>
	public class BoundSpacesProviderFactory:
		IPropertyProviderFactory
	{
		//IPropertyProviderFactory
		public IPropertyProvider createProvider (object object1, object object2, IPropertyProvider parent)
		{
			// Two nulls give null. An ObjectId paired with null gives a provider. An ObjectId
			// paired with a string gives null, because the string fails the type check.
			if (object1 != null || object2 != null)
			{
				if (isValid(object1) && isValid(object2))
				{
					return new BoundSpacesPropertyProvider (object1, object2, parent);
				}
			}
			return null;
		}

		public PropertyCollectionBehaviorType Behavior
		{
			get
			{
				return PropertyCollectionBehaviorType.IncludeAllExcludePartialCollections;
			}
		}

		/// <summary>
		/// A new list is built on each read. It names both the AutoCAD and the AEC ObjectId types
		/// as the inputs this factory handles.
		/// </summary>
		public ArrayList SupportedTypes
		{
			get
			{
				ArrayList list = new ArrayList();
				list.Add (typeof(Autodesk.AutoCAD.DatabaseServices.ObjectId));
				list.Add (typeof (Autodesk.Aec.DatabaseServices.ObjectId));
				return list;
			}
		}

		/// <summary>
		/// Null is accepted here directly. Anything else must pass the descriptor's type check.
		/// </summary>
		protected static bool isValid(object obj)
		{
			if(obj == null)
				return true;

			return BoundSpacesDescriptor.isValid (obj);
		}
	}///BoundSpacesProviderFactory
}
