/*
 * Holds the options for one cloud render job. Setting a property to a different value raises a
 * change notification.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	public class RenderSetting : NotifyPropertyChangedBase
	{
		/// <summary>
		/// Marks the current viewport. RenderViewOption shows it under a localized display name.
		/// </summary>
		public const String ActiveViewName = "*Active";
		public const Int32 MinRenderSize = 108;
		public const Int32 MaxRenderSize = 2000;
		private IList<String> mViews;
		private Boolean mNotifyByEmail = true;



		public IList<String> Views
		{
			get
			{
				return this.mViews;
			}

			set
			{
				// This compares references, so assigning a new list with the same names still
				// raises the notification.
				if (this.mViews != value)
				{
					this.mViews = value;
					RaisePropertyChanged("Views");
				}
			}
		}

		public Boolean NotifyByEmail
		{
			get
			{
				return this.mNotifyByEmail;
			}

			set
			{
				if (this.mNotifyByEmail != value)
				{
					this.mNotifyByEmail = value;
					RaisePropertyChanged("NotifyByEmail");
				}
			}
		}
	}
}
