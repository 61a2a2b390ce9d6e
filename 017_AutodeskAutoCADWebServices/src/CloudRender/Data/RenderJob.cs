/*
 * Holds one cloud render job: its name, settings, source drawing, local SPD path and returned
 * renderings. It also holds a status whose changes are announced for binding, together with
 * command and progress texts that are computed from that status on each read.
 */
using Autodesk.AutoCAD.WebServices.Clients.RaaS;
using System;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Data
{
	public class RenderJob : NotifyPropertyChangedBase
	{
		private RenderJobStatus mStatus;

		public string CommandMessage
		{
			get
			{
				return this.mStatus.GetCommandMessage();
			}
		}

		public System.Exception Exception
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public RenderSetting Setting
		{
			get;
			private set;
		}

		public RenderJobStatus Status
		{
			get
			{
				return this.mStatus;
			}
			set
			{
				// Setting the same status again raises nothing. Moving to Failed keeps the
				// previous status in StatusBeforeFailure, and any other status clears it, so it is
				// non-null only while the job is Failed.
				if (this.mStatus != value)
				{
					if (value != RenderJobStatus.Failed)
					{
						this.StatusBeforeFailure = null;
					}
					else
					{
						this.StatusBeforeFailure = this.mStatus;
					}
					this.mStatus = value;
					this.RaisePropertyChanged("Status");
					// Both message properties are computed from the status, so they are announced
					// along with it.
					this.RaisePropertyChanged("ProgressMessage");
					this.RaisePropertyChanged("CommandMessage");
				}
			}
		}

		public Nullable<RenderJobStatus> StatusBeforeFailure
		{
			get;
			private set;
		}

		public string ProgressMessage
		{
			get
			{
				return this.mStatus.GetProgressMessage();
			}
		}

		public string DwgFileName
		{
			get;
			set;
		}

		public long DwgFileSize
		{
			get;
			set;
		}

		public string SpdLocalFilePath
		{
			get;
			set;
		}

		public RaaSRendering[] Renderings
		{
			get;
			set;
		}

		public bool ShouldShowErrorNotification
		{
			get;
			set;
		}

		public RenderJob(string name, RenderSetting setting)
		{
			// Only the setting is required; a null name is accepted.
			if (setting != null)
			{
				this.Name = name;
				this.Setting = setting;
				return;
			}
			else
			{
				throw new ArgumentNullException("setting");
			}
		}
	}
}
