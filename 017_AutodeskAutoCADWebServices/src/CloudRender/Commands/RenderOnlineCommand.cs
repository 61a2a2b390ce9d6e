using System;
using System.ComponentModel;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.WebServices.CloudRender.Data;
using Autodesk.AutoCAD.WebServices.CloudRender.Views;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Commands
{
	/// <summary>
	/// Runs the online render flow: login, checks, save, settings dialog, progress dialog, and
	/// retry on failure.
	/// </summary>
	public class RenderOnlineCommand
	{
		[DllImport("user32.dll")]
		private static extern void SetFocus(IntPtr hWnd);
		private enum RenderOnlineTaskDialogResult { Retry = 1001, Cancel = 1002 };
		private Dispatcher mDispatcher;

		[CommandMethod("AcCloudRender", "RenderOnline", "RenderOnline", CommandFlags.Modal)]
		public void RenderOnline()
		{
			// If login does not succeed, the command ends before the drawing is checked or saved.
			if (!WSUtils.Login())
			{
				return;
			}

			Document doc = Application.DocumentManager.MdiActiveDocument;
			if (doc == null)
			{
				return;
			}

			if (!doc.Has3DObject())
			{
				// show a message in a task dialog and exit.
				ShowAlertTaskDialog(LocalResources.Error_No3DObject);
				return;
			}

			List<String> views = new List<String>();
			// The active view is listed ahead of the named views, and only when the drawing has
			// that viewport.
			if (doc.HasViewport(RenderSetting.ActiveViewName))
			{
				views.Add(RenderSetting.ActiveViewName);
			}
			views.AddRange(doc.GetViewNames());
			if (views.Count == 0)
			{
				// show a message in a task dialog and exit.
				ShowAlertTaskDialog(LocalResources.Error_NoView);
				return;
			}

			//Store the UI dispatcher for later use, doesn't need to use Application.Current.Dispatcher.
			this.mDispatcher = Dispatcher.CurrentDispatcher;

			try
			{
				//It needs to keep the object live, otherwise will get callstack is back in unmanage code that GC collect it.
				FileSaveImp fileSaveImp = null;
				// The settings dialog only opens from this callback, and only when the save
				// reports success.
				fileSaveImp = new FileSaveImp(doc, result =>
				{
					if (result)
					{
						OnFileSaveSuccessful(doc, views);
					}
				});
				if (!fileSaveImp.SaveFile())
				{
					return;
				}
			}
			catch (System.Exception)
			{ }
		}

		private void ShowAlertTaskDialog(String message)
		{
			var taskDialog = new Autodesk.Windows.TaskDialog();
			taskDialog.CommonButtons = Autodesk.Windows.TaskDialogCommonButtons.Close;
			taskDialog.WindowTitle = LocalResources.ErrorTaskDialog_Local_WindowTitle;
			taskDialog.MainInstruction = LocalResources.Error_MainInstruction;
			taskDialog.ContentText = message;
			taskDialog.Show(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);
		}

		private void OnFileSaveSuccessful(Document doc, IList<String> views)
		{
			// To ensure the model is saved, open a dialog box to display rendering settings 
			RenderSetting renderSetting = GetRenderSetting(doc, views);
			if (renderSetting == null)
			{
				// Cancel button is clicked, exit.
				return;
			}
			// Settings are passed in once, so a retry reuses them without asking again.
			var renderJob = new RenderJob(doc.Name, renderSetting);

			// Render the model. 
			StartRenderJob(doc, renderJob);
		}

		private void StartRenderJob(Document doc, RenderJob renderJob)
		{
			var renderProgressDialog = new RenderProgressDialog()
			{
				DataContext = renderJob,
			};
			// Declared before it is assigned so the lambda can unsubscribe itself.
			PropertyChangedEventHandler handler = null;
			handler = (sender, args) =>
			{
				// Only Status changes drive the dialog and retry logic.
				if (args.PropertyName != "Status")
				{
					return;
				}

				switch (renderJob.Status)
				{
					// Uploading, try to avoid dead lock here.  
					case RenderJobStatus.Uploading:
						this.mDispatcher.BeginInvoke(
						(Action)renderProgressDialog.DelayedClose);
						break;

					// Rendering.
					case RenderJobStatus.Rendering:
					// Each of these statuses ends the progress phase.
					case RenderJobStatus.Completed:
					case RenderJobStatus.Failed:
					case RenderJobStatus.Cancelled:
					case RenderJobStatus.UserLoggedOut:
						// Close the progress dialog.
						this.mDispatcher.BeginInvoke(
							(Action)renderProgressDialog.ImmediateClose);

						// Remove the listener.
						renderJob.PropertyChanged -= handler;

						// Check the status of the render job.
						if (renderJob.Status == RenderJobStatus.Failed)
						{
							// Show failed task dialog asynchronously, allow the parent command to complete.
							this.mDispatcher.BeginInvoke(
								(Action)(() =>
								{
									var resourceUri = new Uri("/AcCloudRender;component/Resources/RenderOnlineTaskDialogs.xaml", UriKind.Relative);
									// A failure while converting gets the local-error dialog. A
									// failure at any other stage gets the network-error dialog.
									var resourceKey = renderJob.StatusBeforeFailure == RenderJobStatus.Converting ? "RenderOnlineLocalErrorTaskDialog" : "RenderOnlineNetworkErrorTaskDialog";
									var taskDialog = Autodesk.Windows.TaskDialog.CreateFromFile(resourceUri, resourceKey);
									var dialogResult = (RenderOnlineTaskDialogResult) taskDialog.Show(
													Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);
									// Only Retry restarts the job. Cancel or closing the dialog
									// ends here.
									if (dialogResult == RenderOnlineTaskDialogResult.Retry)
									{
										// Start a new render job.
										StartRenderJob(doc, renderJob);
									}
								}));
						}
						else
						{
							// Set for every ending status except Failed.
							renderJob.ShouldShowErrorNotification = true;
						}
						break;

					default:
						break;
				}
			};
			// Subscribed before the start is queued, so the first status change is not missed.
			renderJob.PropertyChanged += handler;

			// Render the view.
			this.mDispatcher.BeginInvoke((Action)(() =>
			{
				// Show progress dialog
				Application.ShowModelessWindow(renderProgressDialog);
				// Hands keyboard focus back to the main window after the modeless dialog opens.
				SetFocus(Application.MainWindow.Handle);

				// Render the model.
				RenderJobManager.Current.BeginStartRenderJob(doc, renderJob, null, null);
			}));
		}

		private RenderSetting GetRenderSetting(Document doc, IList<String> views)
		{
			// Defaults come from the per-drawing cache, so the dialog reopens with the last
			// choices.
			var settingEditor = new RenderSettingEditor(views, RenderSettingCacheManager.GetCachedSettings(doc));

			// Show the setting dialog.
			var renderSettingDialog = new RenderSettingDialog()
			{
				DataContext = settingEditor,
			};

			bool? dialogResult = Application.ShowModalWindow(renderSettingDialog);
			// Only an explicit true result proceeds. False or null means the user cancelled, and
			// null is returned.
			if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
			{
				return settingEditor.Setting;
			}

			return null;
		}
	}
}
