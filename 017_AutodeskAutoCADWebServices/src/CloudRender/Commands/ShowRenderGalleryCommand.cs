/*
 * Opens the render gallery web page with the default handler for the URL. When a user is logged in
 * it uses that user's own gallery URL; otherwise it uses the general gallery URL. The same action
 * runs as an AutoCAD command and through ICommand.Execute, and CanExecute always allows it.
 */
using System;
using System.Threading;
using System.Windows.Input;
using System.Diagnostics;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.WebServices.Clients.Neon;

namespace Autodesk.AutoCAD.WebServices.CloudRender.Commands
{
	public class ShowRenderGalleryCommand : ICommand
	{
		private EventHandler _canExecuteChanged;

		[CommandMethod("AcCloudRender", "ShowRenderGallery", "ShowRenderGallery", CommandFlags.Modal)]
		public void ShowRenderGallery()
		{
			String url;
			if (WSUtils.IsLoggedIn())
			{
				url = NeonClient.GetMyGalleryUrlForUser(WSUtils.GetLoginUserName());
			}
			else
			{
				url = NeonClient.MyGalleryUrl;
			}

			Process.Start(url);
		}

		#region ICommand interface methods

		public Boolean CanExecute(Object parameter)
		{
			return true;
		}

		public event EventHandler CanExecuteChanged
		{
			add
			{
				// Lock-free subscribe: it combines the handler into a snapshot and swaps it in
				// only if the field still holds that snapshot. If another thread changed the field
				// in between, it retries with the newer value.
				EventHandler eventHandler = _canExecuteChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler) Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _canExecuteChanged, value2, eventHandler2);
				}
				while ((object) eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = _canExecuteChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// Same compare-and-swap retry as in add, but removing the handler from the
					// snapshot.
					EventHandler value2 = (EventHandler) Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _canExecuteChanged, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public void Execute(Object parameter)
		{
			ShowRenderGallery();
		}

		private void RaiseCanExecuteChanged()
		{
			// Copying the field to a local first means a concurrent unsubscribe between the null
			// check and the call cannot make it invoke null.
			EventHandler eventHandler = _canExecuteChanged;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
