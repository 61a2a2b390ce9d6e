using System;
using System.Collections;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	/// <summary>
	/// Holds one property-set id per slot, together with the target object that slot belongs to.
	/// Slots are addressed by index.
	/// </summary>
	public class PropertySetsDescriptor:
		SimplePropertyDescriptor,
		IPropertyValueProvider
	{
		private ObjectIdCollection	m_propSets;
		private ArrayList	m_objects;
		private bool	m_visible = false;

		protected PropertySetsDescriptor(){}

		public PropertySetsDescriptor (
			string name,
			string description,
			int nSetCount
		)
		{
			this.Name = name;
			this.DisplayName = this.Name;
			this.Description = description;
			this.ReturnType = typeof (Autodesk.AutoCAD.DatabaseServices.ObjectId).FullName;
			ExplicitReturnTypes.Add (typeof (Autodesk.Aec.PropertyData.DatabaseServices.PropertySet).FullName);
			ValueProvider = this;

			m_objects = new ArrayList();
			m_propSets = new ObjectIdCollection();
			// All slots are created up front with null ids and null objects, so add can assign by
			// index. Index 0 to nSetCount - 1 is valid.
			for (int i = 0; i < nSetCount; i++)
			{
				m_propSets.Add (Autodesk.AutoCAD.DatabaseServices.ObjectId.Null);
				m_objects.Add (null);
			}
		}

		//IPropertyValueProvider
		public object getPropertyValue(object obj)
		{
			// An object without a valid id, other than an int slot index, is looked up as null, which matches the first slot
			// still holding no object. If there is no match, the value is converted to an int and
			// used directly as the slot index. A value that cannot be converted gives null.
			int nID = -1;
			object valObj = obj;

			if (!(obj is int) && PropertyManagement.PropertyUtilities.getObjectId(obj).IsNull)
				valObj = null;

			nID = m_objects.IndexOf (valObj);

			if (nID < 0)
			{
				try
				{
					nID = System.Convert.ToInt32(valObj);
				}
				catch (System.InvalidCastException)
				{
				}
			}

			if (nID < 0 || nID >= m_propSets.Count)
			{
				return null;
			}
			return m_propSets[nID];
		}//getPropertyValue

		public bool IsVisible
		{
			get{ return m_visible; }
		}
		
		/// <summary>
		/// Index must lie within the slots made by the constructor; the same index sets both the id
		/// and the object.
		/// </summary>
		public void add (int index, Autodesk.AutoCAD.DatabaseServices.ObjectId propSetId, object targetObject, bool isVisible)
		{
			m_propSets[index] = propSetId;
			m_objects[index] = targetObject;
			m_visible |= isVisible;
		}
	}///PropertySetsDescriptor

	public class EntityInterferenceProviderFactory:
		_GInterferenceProviderFactory<EntityInterference>
	{
	}

	public class SplineProviderFactory : 
		_GPropertyProviderFactory<SplinePropertyProvider, Spline>
	{
		public SplineProviderFactory () : 
			base (PropertyCollectionBehaviorType.IncludeAllExcludePartialCollections){}

	}
}
