/*
 * Supplies two properties for a Section2dStyle: the UseObjectDisplayProperty flag, and the style's
 * linework rules. First, each linework component's id and name are copied into a map. Then each
 * rule is wrapped as a CustomLineWorkRule that receives that shared map. The properties class
 * registers both descriptors. It shares one localized name with the provider, and the factory
 * creates the provider for Section2dStyle objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.SectionElevationStyle
{
	public class UseObjectDisplayPropertiesDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	{
		public UseObjectDisplayPropertiesDescriptor(){
			this.Name = "UseObjectDisplayProperties";
			this.DisplayName = StringResourceManager.GetString("Section2dStyle.UseObjectDisplayProperties");
			ValueProvider = this;
		}

		#region IPropertyValueProvider implementation

		/// <summary>
		/// Any input that is not a Section2dStyle, null included, gives null. Otherwise the style's
		/// flag is returned as is.
		/// </summary>
		public virtual object getPropertyValue(object obj){

			if (obj is Section2dStyle == false)
				return null;

			Section2dStyle style = (obj as Section2dStyle);
			return style.UseObjectDisplayProperty;
		}

		#endregion
	}

	public class LineWorkRulesDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
	{
		public LineWorkRulesDescriptor(){
			this.Name = "CustomLineWorkRules";
			this.DisplayName = StringResourceManager.GetString("Section2dStyle.LineWorkRules");
			ValueProvider = this;
		}

		#region IPropertyValueProvider implementation

		/// <summary>
		/// A style with no linework rules gives null rather than an empty collection. The component
		/// map is filled only when there is at least one rule to wrap.
		/// </summary>
		public virtual object getPropertyValue(object obj){

			if (obj is Section2dStyle == false)
				return null;
			
			CustomLineWorkRuleCollection result = null;
			ComponentIdNameMap components = new ComponentIdNameMap();
			
			Section2dStyle style = (obj as Section2dStyle);
			LineWorkRuleCollection sourceCollection = style.LineWorkRules;
			int count = sourceCollection.Count;

			if (count > 0)
			{
				getLineworkComponents(style, ref components);
				result = new CustomLineWorkRuleCollection();
				System.Collections.IEnumerator enumerator = sourceCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					// Every wrapped rule receives the same components map, so each rule can
					// resolve component ids to names.
					result.Add(new CustomLineWorkRule(enumerator.Current as LineWorkRule, components));
				}
				PropertyUtilities.disposeOfObject(enumerator);
			}

			// All local variables hold values and do not require disposal

			PropertyUtilities.disposeOfObject(sourceCollection);

			return result;
		}

		#endregion

		/// <summary>
		/// Copies each component's Id and Name into the map passed in. The enumerator and the
		/// source collection are released once the copy is done.
		/// </summary>
		private void getLineworkComponents(
			Section2dStyle style,
			ref ComponentIdNameMap components)
		{
			LineWorkComponentCollection componentCollection = style.LineWorkComponents;
			int count = componentCollection.Count;
			if (count > 0)
			{
				System.Collections.IEnumerator enumerator = componentCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					LineWorkComponent component = enumerator.Current as LineWorkComponent;
					components.Add(component.Id, component.Name);
				}
				PropertyUtilities.disposeOfObject(enumerator);
			}
			// All local variables hold values and do not require disposal
			PropertyUtilities.disposeOfObject(componentCollection);
		}

	}  // LineWorkRulesDescriptor
}

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.SectionElevationStyle
{
	public class Section2dStyleObjectProperties :
		_GSimpleObjectProperties<Autodesk.Aec.DatabaseServices.Section2dStyle>
	{
		internal enum Constants
		{
			AECB_STR_DISPLAYNAME_AECDB2DSECTION_STYLE = 13618,
		}

		public Section2dStyleObjectProperties() {}

		public Section2dStyleObjectProperties(object obj) : base(obj)
		{
		}

		public Section2dStyleObjectProperties(object obj, IObjectProperties parent) : base(obj, parent)
		{
		}

		protected override string getLocalString()
		{
			return getLocalizedName();
		}

		protected override void addPropertyDescriptors()
		{
			m_properties.Add(new LineWorkRulesDescriptor());
			m_properties.Add(new UseObjectDisplayPropertiesDescriptor());
		}

		/// <summary>
		/// The properties class and the provider both use this single lookup, so the two show the
		/// same localized label.
		/// </summary>
		internal static string getLocalizedName()
		{
			LocalizableString ls = new LocalizableString(
				LocalizableString.CommonResourceDll.AECB,
				(UInt32)Constants.AECB_STR_DISPLAYNAME_AECDB2DSECTION_STYLE);
			return ls.LocalText;
		}
	}///Section2dStyleObjectProperties

	public class Section2dStylePropertyProvider : Autodesk.Aec.PropertyManagement._GSimplePropertyProvider<Autodesk.Aec.PropertyManagement.CustomPropertyProviders.SectionElevationStyle.Section2dStyleObjectProperties, Autodesk.Aec.DatabaseServices.Section2dStyle>
	{
		public Section2dStylePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
			: base(obj1, obj2, parentProvider, false, true)
		{
		}

		public Section2dStylePropertyProvider() { }

		protected override string getLocalString()
		{
			return Section2dStyleObjectProperties.getLocalizedName();
		}
	}///Section2dStylePropertyProvider

	/// <summary>
	/// Creates Section2dStylePropertyProvider instances for Section2dStyle objects, excluding
	/// partial collections.
	/// </summary>
	public class Section2dStyleProviderFactory : 
		Autodesk.Aec.PropertyManagement._GPropertyProviderFactory<Section2dStylePropertyProvider, Autodesk.Aec.DatabaseServices.Section2dStyle>
	{
		public Section2dStyleProviderFactory() : 
			base(Aec.PropertyCollectionBehaviorType.IncludeAllExcludePartialCollections){}
	}
}
