/*
 * Provides a "Radius" distance property for roof segments, shown with a double spinner editor. The
 * value is whatever RoofSegment.Radius reports when it succeeds, otherwise null. Null input gives
 * null, while a non-null object of any other type throws ArgumentException.
 */
using Autodesk.Aec;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
	public class RadiusDescriptor:
		SimplePropertyDescriptor,
		IPropertyValueProvider
	{
		private enum Constants
		{
			IDS_AECSXBASE_OPM_RADIUS = 22342,
		}

		public RadiusDescriptor ()
		{
			this.Name = "Radius";
			LocalizableString ls =
				new LocalizableString (
					LocalizableString.CommonResourceDll.AECSXBASE,
					(uint)Constants.IDS_AECSXBASE_OPM_RADIUS);
			this.DisplayName = ls.LocalText;
			this.Description = ls.LocalText;
			this.CompareType = CompareType.Custom;
			this.UnitType = BuiltinType.Distance;
			this.EditorType = System.Enum.GetName(typeof(UserInterfaceEditorType), UserInterfaceEditorType.DoubleSpinner);
			ValueProvider = this;
		}

		public virtual object getPropertyValue (object obj)
		{
			if (obj is Autodesk.Aec.Arch.Geometry.RoofSegment)
			{
				Autodesk.Aec.Arch.Geometry.RoofSegment rs = (obj as Autodesk.Aec.Arch.Geometry.RoofSegment);
				double radius = 0.0;
				// Radius reports through its bool whether the segment has a radius. When it
				// returns false, null is returned instead of the untouched 0.0.
				if (rs.Radius(out radius))
				{
					return radius;
				}
				return null;
			}
			if (null != obj)
			{
				throw new System.ArgumentException("obj is not a RoofSegment");
			}
			return null;
			
		}
	}
}
