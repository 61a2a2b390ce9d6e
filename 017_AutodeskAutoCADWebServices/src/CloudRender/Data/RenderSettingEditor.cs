using System.Collections.Generic;
using System;
using System.Linq;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	/// <summary>
	/// View model for the settings dialog. It edits the cached RenderSetting in place, so changes
	/// stay in the cache even when the dialog is cancelled.
	/// </summary>
	public class RenderSettingEditor : NotifyPropertyChangedBase
	{
		private IList<String> mViews;
		private RenderSettingCache mCachedSetting;
		private RenderSetting mSetting;
		private RenderViewOption mSelectedView;

		public RenderSetting Setting
		{
			get
			{
				return this.mSetting;
			}

			private set
			{
				if (this.mSetting != value)
				{
					this.mSetting = value;
					RaisePropertyChanged("Setting");
				}
			}
		}

		public IList<RenderViewOption> ViewOptions
		{
			get;
			private set;
		}

		public RenderViewOption SelectedViewOption
		{
			get
			{
				return mSelectedView;
			}

			set
			{
				if (mSelectedView != value)
				{
					mSelectedView = value;
					RaisePropertyChanged("SelectedViewOption");
					OnSelectedViewChanged(mSelectedView);
				}
			}
		}

		public RenderSettingEditor(IList<String> views, RenderSettingCache cachedSetting = null)
		{
			if (views == null)
			{
				throw new ArgumentNullException("views");
			}

			mViews = views;
			mCachedSetting = cachedSetting;
			// Create a cached setting if cachedSetting is null.
			if (mCachedSetting == null)
			{
				mCachedSetting = new RenderSettingCache();
			}
			Initialize();
		}

		private void Initialize()
		{
			var viewOptions = new List<RenderViewOption>();
			// The first option has a null Name and means all views. With 3 views its label reads
			// "All Views (3)".
			var allViewsOption = new RenderViewOption(null, String.Format(LocalResources.RenderView_AllViews, mViews.Count));

			viewOptions.Add(allViewsOption);
			foreach (var view in mViews)
			{
				viewOptions.Add(new RenderViewOption(view));
			}
			this.ViewOptions = viewOptions;

			if (mCachedSetting.Setting != null)
			{
				// Returning user, reuse the cached setting.
				mSetting = mCachedSetting.Setting;
			}
			else
			{
				// First-time user, set default setting.
				mSetting = new RenderSetting();
				mCachedSetting.Setting = mSetting;
			}

			// Update the default selection according to the cached selection 
			RenderViewOption cachedViewOption = mCachedSetting.LastSelectedView;
			if(cachedViewOption != null)
			{
				// Matched by Name. If the cached view no longer exists, falls back to All Views.
				SelectedViewOption = ViewOptions.FirstOrDefault(option => cachedViewOption.Equals(option)) ?? ViewOptions[0];
			}
			else
			{
				// Assigning here runs OnSelectedViewChanged, so Setting.Views is filled before the
				// dialog shows.
				SelectedViewOption = ViewOptions[0];
			}
		}

		private void OnSelectedViewChanged(RenderViewOption viewOption)
		{
			// If it is All Views view option, set to the list of all views.
			// Otherwise, set it to only one view name.
			if (viewOption.Name == null)
			{
				// Assigns the caller's list itself, not a copy.
				mSetting.Views = mViews;
			}
			else
			{
				mSetting.Views = new List<String>{viewOption.Name};
			}
			// Lets the next dialog for the same drawing preselect this view.
			mCachedSetting.LastSelectedView = viewOption;
		}
	}
}
