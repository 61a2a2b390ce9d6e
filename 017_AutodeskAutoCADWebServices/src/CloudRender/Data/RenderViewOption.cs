/*
 * Represents one entry in the view choice list, pairing a view name with its display text. Two
 * entries are equal when their names match, whatever their display text.
 */
using System;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	public class RenderViewOption : NotifyPropertyChangedBase
	{
		public String DisplayName
		{
			get;
			private set;
		}

		public String Name 
		{
			get;
			private set;
		}

		public RenderViewOption(String name, String displayName = null)
		{
			Name = name;
			if (displayName != null)
			{
				DisplayName = displayName;
			}
			else
			{
				// For example, "*Active" shows the localized active-view text, "Front" shows
				// "Front", and a null name with no display name shows null.
				DisplayName = (Name == RenderSetting.ActiveViewName)? LocalResources.RenderView_ActiveView : Name;
			}
		}

		public override Boolean Equals(Object obj)
		{
			var other = obj as RenderViewOption;
			if (other == null)
			{
				// obj is null or not valid
				return false;
			}
			else
			{
				return (Name == other.Name);
			}
		}

		public override Int32 GetHashCode()
		{
			// Null names compare equal in Equals, so they must all share one hash, here 0.
			if (Name == null)
			{
				return 0;
			}
			else
			{
				return Name.GetHashCode();
			}
		}
	}
}
