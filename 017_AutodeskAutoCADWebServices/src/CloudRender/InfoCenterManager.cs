/*
 * Connects render job progress to the InfoCenter toolbar through a single instance created by the
 * static constructor. Initialize must run before anything else: it subscribes to status changes
 * from the current RenderJobManager and to the web services login button's drop-down. Each status
 * change turns the button's loading animation on while any job is uploading or rendering, and
 * queues balloons on the toolbar's dispatcher. Opening the drop-down while logged in adds a menu
 * item bound to an active or completed job. Dispose unsubscribes and clears the shared fields, and
 * the mIsServiceActive flag makes both handlers do nothing before Initialize and after Dispose.
 */
using Autodesk.AutoCAD.WebServices.CloudRender.Commands;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;
using Autodesk.Internal.InfoCenter;
using Autodesk.Private.InfoCenter;
using Autodesk.Windows;
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
	public class InfoCenterManager : IDisposable
	{
		private bool mIsServiceActive;

		/// <summary>
		/// This tracks the animation state, so the button is told to start or stop only on a real
		/// transition.
		/// </summary>
		private bool mUploadAnimationEnabled;

		private RenderJobManager mRenderJobManager;

		private WebServicesLoginButton mWebServicesLoginButton;

		private static InfoCenterManager mCurrent;

		public static InfoCenterManager Current
		{
			get
			{
				return InfoCenterManager.mCurrent;
			}
		}

		private bool UploadAnimationEnabled
		{
			get
			{
				return this.mUploadAnimationEnabled;
			}
			// It relies on mWebServicesLoginButton, which is set in Initialize. Callers reach this
			// setter only while the service is active.
			set
			{
				if (this.mUploadAnimationEnabled != value)
				{
					this.mUploadAnimationEnabled = value;
					if (this.mUploadAnimationEnabled)
					{
						this.mWebServicesLoginButton.StartAnimation(WebServicesAnimationType.Loading);
						return;
					}
					else
					{
						this.mWebServicesLoginButton.StopAnimation(WebServicesAnimationType.Loading);
					}
				}
			}
		}

		static InfoCenterManager()
		{
			InfoCenterManager.mCurrent = new InfoCenterManager();
		}

		private InfoCenterManager()
		{
		}

		public void Dispose()
		{
			// The flag is cleared first, so a handler raised during or after disposal returns
			// before it touches the fields cleared below.
			this.mIsServiceActive = false;
			if (this.mRenderJobManager != null)
			{
				this.mRenderJobManager.RenderJobStatusChanged -= new RenderJobEventHandler(this.OnRenderJobStatusChanged);
				this.mRenderJobManager = null;
			}
			if (this.mWebServicesLoginButton != null)
			{
				this.mWebServicesLoginButton.DropDownOpened -= new EventHandler<EventArgs>(this.OnWebServicesLoginButtonDropDownOpened);
				this.mWebServicesLoginButton = null;
			}
		}

		public void Initialize()
		{
			this.mRenderJobManager = RenderJobManager.Current;
			this.mRenderJobManager.RenderJobStatusChanged += new RenderJobEventHandler(this.OnRenderJobStatusChanged);
			this.mWebServicesLoginButton = ComponentManager.InfoCenterToolBar.WebServicesLoginButton;
			this.mWebServicesLoginButton.DropDownOpened += new EventHandler<EventArgs>(this.OnWebServicesLoginButtonDropDownOpened);
			this.mIsServiceActive = true;
		}

		private void OnRenderJobStatusChanged(object sender, RenderJobEventArgs e)
		{
			if (this.mIsServiceActive)
			{
				RenderJob job = e.RenderJob;
				if (job != null)
				{
					if (this.mRenderJobManager != null)
					{
						// The result is true if any job is rendering or uploading. For example,
						// one Completed job plus one Uploading job keeps the animation running,
						// and it stops only when no job is in either state.
						this.UploadAnimationEnabled = (
							from j in this.mRenderJobManager.RenderJobs
							where (j.Status == RenderJobStatus.Rendering ? true : j.Status == RenderJobStatus.Uploading)
							select j).FirstOrDefault<RenderJob>() != null;
					}
					PaletteMgr paletteManager = ComponentManager.InfoCenterPaletteManager;
					Dispatcher pDispatcher = ComponentManager.InfoCenterToolBar.Dispatcher;
					// Balloons appear only when both the palette manager and the toolbar
					// dispatcher exist. BeginInvoke queues them on that dispatcher's thread
					// instead of showing them from the thread that raised the event.
					if ((paletteManager == null ? false : pDispatcher != null))
					{
						switch (job.Status)
						{
							case RenderJobStatus.Rendering:
								{
									pDispatcher.BeginInvoke(new Action(() => {
										// The balloon's action button opens the render gallery.
										BalloonFunctionClickedEventHandler balloonFunctionClicked = (object balloon, BalloonFunctionClickedEventArgs args) => new ShowRenderGalleryCommand().Execute(null);
										paletteManager.ShowBalloon("RenderJobInProgress", "CloudRender", LocalResources.InfoCenter_Rendering, string.Format(LocalResources.InfoCenter_Rendering_Detail, job.Name), LocalResources.InfoCenter_Rendering_Action, balloonFunctionClicked);
									}), new object[0]);
									break;
								}
							case RenderJobStatus.Completed:
								{
									pDispatcher.BeginInvoke(new Action(() => {
										BalloonFunctionClickedEventHandler balloonFunctionClicked = (object balloon, BalloonFunctionClickedEventArgs args) => new ShowRenderGalleryCommand().Execute(null);
										paletteManager.ShowBalloon("RenderJobComplete", "CloudRender", LocalResources.InfoCenter_RenderCompleted, string.Format(LocalResources.InfoCenter_RenderCompleted_Detail, job.Name), LocalResources.InfoCenter_RenderCompleted_Action, balloonFunctionClicked);
									}), new object[0]);
									break;
								}
							case RenderJobStatus.Failed:
								{
									// A failure balloon is shown only when the job asks for one,
									// and it has no action button.
									if (job.ShouldShowErrorNotification)
									{
										pDispatcher.BeginInvoke(new Action(() => paletteManager.ShowBalloon("RenderJobFailed", "CloudRender", LocalResources.InfoCenter_RenderFailed, string.Format(LocalResources.InfoCenter_RenderFailed_Detail, job.Name), null, null)), new object[0]);
									}
									break;
								}
						}
					}
				}
			}
		}

		private void OnWebServicesLoginButtonDropDownOpened(object sender, EventArgs e)
		{
			if (this.mIsServiceActive)
			{
				if (this.mWebServicesLoginButton.IsLoggedIn)
				{
					// LastOrDefault takes the last matching job in the manager's list. Only
					// Rendering, Uploading and Completed jobs qualify, so Created, Converting and
					// Failed jobs produce no menu item.
					RenderJob job = (
						from j in this.mRenderJobManager.RenderJobs
						where (j.Status == RenderJobStatus.Rendering ? true : j.Status == RenderJobStatus.Uploading || j.Status == RenderJobStatus.Completed)
						select j).LastOrDefault<RenderJob>();
					if (job != null)
					{
						// These items are added each time the drop-down opens.
						this.mWebServicesLoginButton.Items.Add(new RibbonSeparator());
						ImageSource renderMenuItemImageSource = new BitmapImage(new Uri("pack://application:,,,/AcCloudRender;component/Images/Render.png"));
						ImageSource renderMenuItemLargeImageSource = new BitmapImage(new Uri("pack://application:,,,/AcCloudRender;component/Images/RenderLarge.png"));
						// The text is bound to the job's CommandMessage, so the label follows
						// later status changes through PropertyChanged.
						this.mWebServicesLoginButton.Items.Add(new RibbonMenuItem()
						{
							TextBinding = new Binding("CommandMessage")
							{
								Source = job
							},
							Image = renderMenuItemImageSource,
							LargeImage = renderMenuItemLargeImageSource,
							CommandHandler = new ShowRenderGalleryCommand()
						});
					}
				}
			}
		}
	}
}
