/*
 * Builds name and view-definition snapshots of multi-view block display representation
 * definitions, and supplies an "attached to" property for mass groups. DispRepDefinition looks up
 * its display representation name inside a transaction and copies each view definition into a
 * ViewDefinition wrapper. For mass groups, the factory creates the provider, the properties class
 * adds MassGroupAttachedToDescriptor, and that descriptor reports the parent mass group's handle,
 * or a localized "none" text when the group has no parent.
 */
using System;
using System.Collections;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

using System.Collections.Generic;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.MvBlockDef
{
	public class DispRepDefinition
	{
		protected string	m_name;
		/// <summary>
		/// Stays null when the source definition has no view definitions, so callers must handle
		/// null rather than an empty collection.
		/// </summary>
		protected ViewDefinitionCollection	m_viewDefs = null;

		public DispRepDefinition(){}

		public DispRepDefinition (
			MultiViewBlockDisplayRepresentationDefinition	def)
		{
			initializeDispRepInfo (def.DisplayRepresentationId);
			initializeViewDefinitions (def);
		}

		public string Name { get { return m_name; } }
		public ViewDefinitionCollection ViewDefinitions { get { return m_viewDefs; } }

		/// <summary>
		/// If opening the object or finding the name throws, the transaction is aborted and m_name
		/// keeps its earlier value, which is null for a new instance.
		/// </summary>
		private void initializeDispRepInfo (Autodesk.AutoCAD.DatabaseServices.ObjectId	objId)
		{
			TransactionManager t = PropertyUtilities.getTransactionManager (objId);
			Transaction tr = PropertyUtilities.startTransaction (t);
			try
			{
				DBObject obj = PropertyUtilities.getObject (objId, t);
				m_name = Autodesk.Aec.Utility.DisplayRepresentationUtility.FindDisplayRepresentationName (obj);
				PropertyUtilities.commit (tr);
			}
			catch
			{
				PropertyUtilities.abort (tr);
			}
			finally
			{
				PropertyUtilities.dispose(tr);
			}
		}

		private void initializeViewDefinitions (
			MultiViewBlockDisplayRepresentationDefinition	def)
		{
			// The collection is created only when there is at least one view definition.
			if (def.ViewDefinitions.Count > 0)
			{
				m_viewDefs = new ViewDefinitionCollection();
				System.Collections.IEnumerator enumerator = def.ViewDefinitions.GetEnumerator();
				while (enumerator.MoveNext())
				{
					m_viewDefs.Add (
						new ViewDefinition (
							enumerator.Current as MultiViewBlockViewDefinition)
					);
				}
			}
		}
	}///DispRepDefintion

	public class DispRepDefinitionCollection : System.Collections.Generic.List<DispRepDefinition>
	{
		public DispRepDefinitionCollection(){}
	}///DispRepDefintionCollection
}///namespace

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	public class MassGroupAttachedToDescriptor :
		SimplePropertyDescriptor,
		IPropertyValueProvider
	{
		internal enum Constants
		{
			IDS_AECXBASE_OPM_ATTACHEDTO = 21471,
			AECB_STR_NONE = 14011,
		}

		public MassGroupAttachedToDescriptor()
		{
			this.Name = "MassGroupAttachedTo";
			LocalizableString ls = new LocalizableString(
				LocalizableString.CommonResourceDll.AECXBASE, 
				(uint)Constants.IDS_AECXBASE_OPM_ATTACHEDTO);
			this.DisplayName = ls.LocalText;
			this.Description = this.DisplayName;
			ValueProvider = this;
		}

		#region IPropertyValueProvider Members

		/// <summary>
		/// With no parent mass group, the result is the localized "none" text. Otherwise it is the
		/// parent's handle in parentheses, so a handle whose text is 2A gives "(2A)". If opening
		/// the parent throws, the "none" text is kept. An object that is not a MassGroup gives
		/// null.
		/// </summary>
		public virtual object getPropertyValue(object obj)
		{
			if (obj is MassGroup)
			{
				LocalizableString none = new LocalizableString (
					LocalizableString.CommonResourceDll.AECB,
					(uint)Constants.AECB_STR_NONE
				);
				string s = none.LocalText;

				MassGroup	massGrp = obj as MassGroup;
				Autodesk.AutoCAD.DatabaseServices.ObjectId	parentMassGrp = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
				Operation	operation = Operation.Add;

				// ParentMassing returns the parent's id and also sets the operation through its
				// out parameter. Only the id is used here.
				parentMassGrp = massGrp.ParentMassing (out operation);

				if (parentMassGrp.IsNull)
					return s;

				TransactionManager t = PropertyUtilities.getTransactionManager (parentMassGrp);
				Transaction tr = PropertyUtilities.startTransaction (t);
				try
				{
					DBObject parentMass = PropertyUtilities.getObject (parentMassGrp, t);
					s = "(" + parentMass.Handle.ToString() + ")";
					PropertyUtilities.commit (tr);
				}
				catch
				{
					PropertyUtilities.abort (tr);
				}
				finally
				{
					PropertyUtilities.dispose (tr);
				}
				return s;
			}
			return null;
		}

		#endregion
	}///MassGroupAttachedToDescriptor

	/// <summary>
	/// The property list for a MassGroup, with the "attached to" entry as its only descriptor.
	/// </summary>
	public class MassGroupProperties : _GSimpleObjectProperties<MassGroup>
	{
		internal enum Constants
		{
			AECBX_STR_DISPLAYNAME_AECDBMASSGROUP_MASS_GROUP = 13071,
		}

		public MassGroupProperties() {}

		public MassGroupProperties(object obj) : base(obj) 
		{
		}

		public MassGroupProperties(object obj, IObjectProperties parent) : base(obj,parent) 
		{
		}

		#region overrides
		protected override string getLocalString()
		{
			LocalizableString ls = new LocalizableString (
				LocalizableString.CommonResourceDll.AECBX,
				(UInt32)Constants.AECBX_STR_DISPLAYNAME_AECDBMASSGROUP_MASS_GROUP
			);
			return ls.LocalText;
		}

		protected override void addPropertyDescriptors()
		{
			m_properties.Add (new MassGroupAttachedToDescriptor());
		}

		#endregion

	}///MassGroupProperties

	public class MassGroupPropertyProvider : 
		_GSimplePropertyProvider<MassGroupProperties, MassGroup>
	{
		public MassGroupPropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider) : base (obj1, obj2, parentProvider, false, true)
		{
		}

		public MassGroupPropertyProvider(){}

		protected override string getLocalString()
		{
			LocalizableString ls = 
				new LocalizableString (
					LocalizableString.CommonResourceDll.AECBX,
					(UInt32)MassGroupProperties.Constants.AECBX_STR_DISPLAYNAME_AECDBMASSGROUP_MASS_GROUP);
			return ls.LocalText;
		}
	}///MassGroupPropertyProvider

	/// <summary>
	/// Creates MassGroupPropertyProvider instances, using the behavior that excludes partial
	/// collections.
	/// </summary>
	public class MassGroupProviderFactory :
		_GPropertyProviderFactory<MassGroupPropertyProvider, MassGroup>
	{
		public MassGroupProviderFactory () : 
			base (PropertyCollectionBehaviorType.IncludeAllExcludePartialCollections){}

	}///MassGroupProviderFactory
}
