/*
 * Builds a property provider over the property sets attached to two objects. Each object may be an
 * AEC ObjectId, which can carry a block reference path, or a plain AutoCAD ObjectId. Construction
 * wraps both objects and reads their attached property set ids into two collections.
 * collectPropertyDescriptors merges the sets of both objects by definition name into one shared,
 * cached descriptor list and drops invisible sets. arePropertiesEquivalent and collectValues then
 * hand each descriptor to a new PropertySetProvider built by createSetProvider.
 */
using System;
using System.Collections;
using System.Linq;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.PropertyManagement;
namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	public class PropertySetsProvider : SimplePropertyProvider
	{
		internal enum Constants
		{
			/// <summary>
			/// Resource identifier passed to LocalizableString in initialize to load the display
			/// name.
			/// </summary>
			AECSD_STR_DISPLAYNAME_PROPERTY_SETS = 19868
		}

		private PropertySetsObjectProperties m_propSetObjProps1;

		private PropertySetsObjectProperties m_propSetObjProps2;

		/// <summary>
		/// Set ids attached to the first object; the collectPropertySets overloads either clear and
		/// refill this collection or replace it outright.
		/// </summary>
		private ObjectIdCollection m_propSets1 = new ObjectIdCollection();

		private ObjectIdCollection m_propSets2 = new ObjectIdCollection();

		public bool HasSets
		{
			get
			{
				return m_propSets1.Count > 0 || m_propSets2.Count > 0;
			}
		}

		/// <summary>
		/// Skips initializeObjects, so no wrappers or set ids are built here and HasSets stays
		/// false.
		/// </summary>
		protected PropertySetsProvider()
		{
			initialize();
		}

		public PropertySetsProvider(object obj1, object obj2, IPropertyProvider parentProvider)
			: base(parentProvider)
		{
			initialize();
			initializeObjects(obj1, obj2);
		}

		private void initialize()
		{
			base.ClassType = typeof(PropertySet);
			base.LocalName = new LocalizableString(LocalizableString.CommonResourceDll.PropertyManagement, (uint)Constants.AECSD_STR_DISPLAYNAME_PROPERTY_SETS);
			base.Name = base.LocalName.LocalText;
		}

		private void initializeObjects(object obj1, object obj2)
		{
			// With a parent, each wrapper is built on the parent's object properties at index 0
			// and 1; without one, transferCommonProperties runs on the fresh wrappers.
			if (base.ParentProvider != null)
			{
				m_propSetObjProps1 = new PropertySetsObjectProperties(obj1, base.ParentProvider.objectPropertiesAt(0));
				m_propSetObjProps2 = new PropertySetsObjectProperties(obj2, base.ParentProvider.objectPropertiesAt(1));
			}
			else
			{
				m_propSetObjProps1 = new PropertySetsObjectProperties(obj1);
				m_propSetObjProps2 = new PropertySetsObjectProperties(obj2);
				transferCommonProperties();
			}
			// The base-class fields must point at the typed wrappers before collectPropertySets,
			// which reads TargetObject through them.
			m_objProps1 = m_propSetObjProps1;
			m_objProps2 = m_propSetObjProps2;
			collectPropertySets();
		}

		public override bool arePropertiesEquivalent()
		{
			if (!collectPropertyDescriptors())
			{
				return false;
			}
			ArrayList propertyDescriptors = m_objProps1.PropertyDescriptors;
			// When neither object has a visible property set, there is nothing to differ, so the
			// objects count as equivalent.
			if (propertyDescriptors == null || propertyDescriptors.Count == 0)
			{
				return true;
			}
			foreach (PropertySetsDescriptor item in propertyDescriptors)
			{
				// Only descriptors flagged UsedInCompare are checked, and the first set that
				// differs ends the loop with false.
				if (item.UsedInCompare)
				{
					PropertySetProvider propertySetProvider = createSetProvider(item);
					if (!propertySetProvider.arePropertiesEquivalent())
					{
						return false;
					}
				}
			}
			return true;
		}

		public override bool collectValues()
		{
			// Returns false if descriptors were never collected or none survived the visibility
			// filter.
			ArrayList propertyDescriptors = m_objProps1.PropertyDescriptors;
			if (propertyDescriptors == null || propertyDescriptors.Count == 0)
			{
				return false;
			}
			foreach (PropertySetsDescriptor item in propertyDescriptors)
			{
				PropertySetProvider propertySetProvider = createSetProvider(item);
				propertySetProvider.collectProperties();
				// The set provider is stored against the first wrapper only; the second wrapper
				// gets null for the same descriptor.
				m_propSetObjProps1.setValue(item, propertySetProvider);
				m_propSetObjProps2.setValue(item, null);
			}
			return true;
		}

		public override bool collectPropertyDescriptors()
		{
			// The list is cached, so sets attached after the first call are not picked up.
			if (m_objProps1.PropertyDescriptors != null)
			{
				return true;
			}
			ArrayList descriptors = createPropertyDescriptorsFromSets();
			// Loops over an array copy because removing items from the ArrayList inside its own
			// foreach would throw.
			foreach (PropertySetsDescriptor item in descriptors.ToArray())
			{
				if (!item.IsVisible)
				{
					descriptors.Remove(item);
				}
			}
			// Both wrappers share one list instance, so a change through either is seen by both.
			m_propSetObjProps1.PropertyDescriptors = descriptors;
			m_propSetObjProps2.PropertyDescriptors = descriptors;
			return true;
		}

		private void collectPropertySets()
		{
			collectPropertySets(m_objProps1.TargetObject, ref m_propSets1);
			collectPropertySets(m_objProps2.TargetObject, ref m_propSets2);
		}

		private void collectPropertySets(object obj, ref ObjectIdCollection propSets)
		{
			// A null object leaves the collection as it is; any type other than the two ObjectId
			// kinds throws ArgumentException.
			if (obj is Autodesk.Aec.DatabaseServices.ObjectId)
			{
				Autodesk.Aec.DatabaseServices.ObjectId objId = obj as Autodesk.Aec.DatabaseServices.ObjectId;
				collectPropertySets(objId, ref propSets);
			}
			else if (obj is Autodesk.AutoCAD.DatabaseServices.ObjectId)
			{
				collectPropertySets((Autodesk.AutoCAD.DatabaseServices.ObjectId)obj, ref propSets);
			}
			else if (obj != null)
			{
				throw new ArgumentException();
			}
		}

		private void collectPropertySets(Autodesk.Aec.DatabaseServices.ObjectId objId, ref ObjectIdCollection propSets)
		{
			// An empty path means the object is not nested, so it is read as a plain AutoCAD id.
			if (objId.BlockRefPath.Count == 0)
			{
				collectPropertySets(objId.Id, ref propSets);
				return;
			}
			propSets.Clear();
			if (!objId.Id.IsNull)
			{
				Autodesk.AutoCAD.DatabaseServices.ObjectId id = objId.Id;
				ObjectIdCollection blockRefPath = new ObjectIdCollection();
				foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId pathId in objId.BlockRefPath)
				{
					blockRefPath.Add(pathId);
				}
				// The first block reference becomes the separate container argument, and only the
				// remaining path is passed on; the RemoveAt works on a local copy of the path.
				Autodesk.AutoCAD.DatabaseServices.ObjectId obj = blockRefPath[0];
				blockRefPath.RemoveAt(0);
				// The collection returned by PropertyDataServices replaces the caller's collection
				// rather than filling it.
				propSets = PropertyDataServices.GetPropertySets(id, obj, blockRefPath);
			}
		}

		private void collectPropertySets(Autodesk.AutoCAD.DatabaseServices.ObjectId objId, ref ObjectIdCollection propSets)
		{
			propSets.Clear();
			if (objId.IsNull)
			{
				return;
			}
			Autodesk.AutoCAD.DatabaseServices.TransactionManager transactionManager = PropertyUtilities.getTransactionManager(objId);
			Autodesk.AutoCAD.DatabaseServices.Transaction transaction = PropertyUtilities.startTransaction(transactionManager);
			Autodesk.AutoCAD.DatabaseServices.DBObject obj = null;
			try
			{
				obj = PropertyUtilities.getObject(objId, transactionManager);
				propSets = PropertyDataServices.GetPropertySets(obj);
				PropertyUtilities.commit(transaction);
			}
			catch
			{
				PropertyUtilities.abort(transaction);
			}
			finally
			{
				PropertyUtilities.disposeOfObject(obj);
				PropertyUtilities.dispose(transaction);
			}
		}

		private ArrayList createPropertyDescriptorsFromSets()
		{
			ArrayList descriptors = new ArrayList();
			// The first object is processed first, so its names set the order. For example, sets
			// A,B on the first and B,C on the second give descriptors A, B (both objects) and C.
			createPropertyDescriptorsFromSets(ObjectIndex.PRIMARY, m_objProps1, m_propSets1, ref descriptors);
			createPropertyDescriptorsFromSets(ObjectIndex.SECONDARY, m_objProps2, m_propSets2, ref descriptors);
			return descriptors;
		}

		private void createPropertyDescriptorsFromSets(ObjectIndex index, IObjectProperties objProps, ObjectIdCollection propSetIds, ref ArrayList descriptors)
		{
			string setName = string.Empty;
			string setDescription = string.Empty;
			bool isVisible = true;
			bool found = false;
			foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId propSetId in propSetIds)
			{
				found = false;
				extractPropertySetInformation(propSetId, ref setName, ref setDescription, ref isVisible);
				foreach (PropertySetsDescriptor item in descriptors)
				{
					// Sets are matched by definition name alone, so same-named sets on the two
					// objects share one descriptor.
					if (item.Name == setName)
					{
						item.add((int)index, propSetId, objProps.TargetObject, isVisible);
						found = true;
						break;
					}
				}
				if (!found)
				{
					PropertySetsDescriptor propertySetsDescriptor = new PropertySetsDescriptor(setName, setDescription, ObjectCount);
					propertySetsDescriptor.add((int)index, propSetId, objProps.TargetObject, isVisible);
					descriptors.Add(propertySetsDescriptor);
				}
			}
		}

		/// <summary>
		/// Accepts either a property set id, which is resolved through its definition, or a
		/// definition id; it throws if no name results.
		/// </summary>
		private void extractPropertySetInformation(Autodesk.AutoCAD.DatabaseServices.ObjectId objId, ref string name, ref string description, ref bool isVisible)
		{
			ErrorStatus errorStatus = ErrorStatus.OK;
			name = string.Empty;
			description = string.Empty;
			if (!objId.IsNull)
			{
				Autodesk.AutoCAD.DatabaseServices.TransactionManager transactionManager = PropertyUtilities.getTransactionManager(objId);
				Autodesk.AutoCAD.DatabaseServices.Transaction transaction = PropertyUtilities.startTransaction(transactionManager);
				Autodesk.AutoCAD.DatabaseServices.DBObject dBObject = null;
				try
				{
					dBObject = PropertyUtilities.getObject(objId, transactionManager);
					if (dBObject is PropertySet)
					{
						PropertySet propertySet = dBObject as PropertySet;
						// Recurses with the set's definition id, which opens a nested transaction
						// for the definition.
						extractPropertySetInformation(propertySet.PropertySetDefinition, ref name, ref description, ref isVisible);
					}
					else if (dBObject is PropertySetDefinition)
					{
						PropertySetDefinition propertySetDefinition = dBObject as PropertySetDefinition;
						name = propertySetDefinition.Name;
						description = propertySetDefinition.Description;
						isVisible = propertySetDefinition.IsVisible;
					}
					else
					{
						// The wrong type is only recorded here, so the exception is thrown after
						// the transaction and object are cleaned up.
						errorStatus = ErrorStatus.WrongObjectType;
					}
					PropertyUtilities.commit(transaction);
				}
				catch
				{
					PropertyUtilities.abort(transaction);
				}
				finally
				{
					PropertyUtilities.disposeOfObject(dBObject);
					PropertyUtilities.dispose(transaction);
				}
			}
			if (errorStatus != ErrorStatus.OK)
			{
				throw new Autodesk.AutoCAD.Runtime.Exception(errorStatus);
			}
			// Also catches a null id: the name stays empty and InvalidInput is thrown.
			if (name.Length == 0)
			{
				throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput);
			}
		}

		private PropertySetProvider createSetProvider(PropertySetsDescriptor propDesc)
		{
			// A fresh provider is built on every call, with both target objects, the descriptor
			// and this provider as its parent.
			return new PropertySetProvider(m_objProps1.TargetObject, m_objProps2.TargetObject, propDesc, this);
		}
	}
}
