/*
 * Shows three yes/no properties, FlipX, FlipY and FlipZ, for an AnchorEntityToGridAssembly. Each
 * property reads the anchor's orientation and reports the flag for one axis. The factory creates
 * the provider. The provider's object-properties class adds the three descriptors. Each descriptor
 * calls GetOrientation on the anchor and returns the boolean for its own axis.
 */
using System;
using System.ComponentModel;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.GridAssemblyAnchor
{
	/// <summary>
	/// Shared base for the three flip properties. Subclasses differ only in name, label and the
	/// axis they report.
	/// </summary>
	public abstract class FlipDescriptor:
		SimplePropertyDescriptor,
		IPropertyValueProvider
	{
		public enum FlipAxis
		{
			X,
			Y,
			Z,
		}

		private FlipAxis m_axis;

		/// <summary>
		/// The yes/no combo-box editor is chosen by enum name. Unit type None keeps the boolean
		/// from being formatted as a measurement.
		/// </summary>
		public FlipDescriptor (string name, string displayName, FlipAxis axis)
		{
			this.Name = name;
			this.DisplayName = displayName;
			this.Description = this.DisplayName;
			this.CompareType = CompareType.Custom;
			this.UnitType = BuiltinType.None;
			this.EditorType = System.Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.YesNoComboBox);
			m_axis = axis;
			ValueProvider = this;
		}

		/// <summary>
		/// All three flags are read on every call, and m_axis picks which one to return. Any object
		/// that is not an anchor, null included, gives null.
		/// </summary>
		public virtual object getPropertyValue (object obj)
		{
			if (obj is AnchorEntityToGridAssembly)
			{
				AnchorEntityToGridAssembly anchor = (obj as AnchorEntityToGridAssembly);
				bool flipX, flipY, flipZ;
				anchor.GetOrientation(out flipX, out flipY, out flipZ);

				switch (m_axis)
				{
					case FlipAxis.X:
						return flipX;
					case FlipAxis.Y:
						return flipY;
					// The Z axis falls to the default case, so any axis value other than X or Y
					// reports flipZ.
					default:
						return flipZ;
				}
			}
			
			return null;
		}
	}

	public class FlipXDescriptor:
		FlipDescriptor
	{
		public FlipXDescriptor ():base ("FlipX", StringResourceManager.GetString("Anchor.FlipX"), FlipAxis.X){}
	}

	public class FlipYDescriptor:
		FlipDescriptor
	{
		public FlipYDescriptor ():base ("FlipY", StringResourceManager.GetString("Anchor.FlipY"), FlipAxis.Y){}
	}

	public class FlipZDescriptor:
		FlipDescriptor
	{
		public FlipZDescriptor ():base ("FlipZ", StringResourceManager.GetString("Anchor.FlipZ"), FlipAxis.Z){}
	}
}

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.GridAssemblyAnchor
{
	public class AnchorEntityToGridAssemblyObjectProperties:
		_GSimpleObjectProperties<AnchorEntityToGridAssembly>
	{
		internal enum Constants
		{
			IDS_AECXBASE_OPM_ANCHOR = 21467,
		}

		public AnchorEntityToGridAssemblyObjectProperties(){}

		public AnchorEntityToGridAssemblyObjectProperties(object obj) : base(obj){
		}

		public AnchorEntityToGridAssemblyObjectProperties(object obj, IObjectProperties parent) : base(obj, parent){
		}

		//IObjectProperties
		protected override string getLocalString()
		{
			LocalizableString ls = new LocalizableString(
				LocalizableString.CommonResourceDll.AECXBASE,
				(UInt32)Constants.IDS_AECXBASE_OPM_ANCHOR);
			return ls.LocalText;
		}

		/// <summary>
		/// Returning true has this properties object take its name from its parent.
		/// </summary>
		protected override bool useParentName(){ return true; }

		/// <summary>
		/// The order of these additions is X, Y, Z.
		/// </summary>
		protected override void addPropertyDescriptors(){

			m_properties.Add(new FlipXDescriptor());
			m_properties.Add(new FlipYDescriptor());
			m_properties.Add(new FlipZDescriptor());
		}
	}///AnchorEntityToGridAssemblyObjectProperties

	public class AnchorEntityToGridAssemblyPropertyProvider : 
		_GSimplePropertyProvider<AnchorEntityToGridAssemblyObjectProperties, AnchorEntityToGridAssembly>
	{
		public AnchorEntityToGridAssemblyPropertyProvider (object obj1, object obj2, IPropertyProvider parentProvider):base
			(
				obj1,
				obj2,
				parentProvider,
				true,
				true
			)
		{
		}

		public AnchorEntityToGridAssemblyPropertyProvider():base (true){}

		protected override string getLocalString()
		{
			LocalizableString ls = new LocalizableString(
				LocalizableString.CommonResourceDll.AECXBASE,
				(UInt32)AnchorEntityToGridAssemblyObjectProperties.Constants.IDS_AECXBASE_OPM_ANCHOR);
			return ls.LocalText;
		}
	}///AnchorEntityToGridAssemblyPropertyProvider

	public class AnchorEntityToGridAssemblyProviderFactory : 
		_GPropertyProviderFactory<AnchorEntityToGridAssemblyPropertyProvider, AnchorEntityToGridAssembly>
	{
		public AnchorEntityToGridAssemblyProviderFactory() : base(PropertyCollectionBehaviorType.IncludeAllExcludePartialCollections){}
		
		protected override bool isValid (object obj)
		{
			return base.isValid (obj, true);
		}
	}///AnchorEntityToGridAssemblyProviderFactory
}///namespace
