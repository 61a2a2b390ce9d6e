/*
 * Makes sure the active drawing is saved to disk and reports the outcome through a callback.
 * SaveFile reports success at once when nothing is unsaved. Otherwise it asks the user; on OK it
 * subscribes to the document's command events and queues QSAVE, and the end, cancel or failure
 * handler unsubscribes and reports the result. If the user declines, the method returns false and
 * the callback is never invoked.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.IO;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
	internal class FileSaveImp
	{
		private Action<bool> mCallbackFileSaved;
		private bool mbQsaveCommandStarted;
		private Autodesk.AutoCAD.ApplicationServices.Document mDoc;

		public FileSaveImp(Autodesk.AutoCAD.ApplicationServices.Document doc, Action<bool> callback)
		{
			if (callback == null)
			{
				throw new ArgumentNullException("callback");
			}
			if (doc == null)
			{
				throw new ArgumentNullException("doc");
			}
			this.mCallbackFileSaved = callback;
			this.mDoc = doc;
		}

		private void DrawingFileSaved(object sender, CommandEventArgs e)
		{
			// Command events fire for every command, so only the QSAVE this object queued is
			// handled.
			if ((!this.mbQsaveCommandStarted ? false : e.GlobalCommandName.ToUpper() == "QSAVE"))
			{
				this.SaveFileCleanUp();
				string dwgFullPath = this.mDoc.Database.Filename;
				// A save counts only if the file exists on disk and DBMOD is back to zero with a
				// path that is not a template.
				if ((!File.Exists(dwgFullPath) ? true : this.IsDwgNotSaved()))
				{
					this.mCallbackFileSaved.Invoke(false);
					return;
				}
				this.mCallbackFileSaved.Invoke(true);
			}
		}

		private bool IsDwgNotSaved()
		{
			object systemVariable = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("DBMOD");
			string dwgFullPath = this.mDoc.Database.Filename;
			// A nonzero DBMOD means unsaved changes. A ".dwt" path also counts as unsaved, so a
			// drawing opened as a template is always re-saved through QSAVE.
			return (Convert.ToInt16(systemVariable) != 0 ? true : dwgFullPath.EndsWith(".dwt"));
		}


		public bool SaveFile()
		{
			Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("DBMOD");
			string dwgFullPath = this.mDoc.Database.Filename;
			// If nothing is unsaved, the callback runs synchronously before this method returns
			// true.
			if (!this.IsDwgNotSaved())
			{
				this.mCallbackFileSaved.Invoke(true);
				return true;
			}
			else if (MessageBox.Show(string.Format(LocalResources.PromptSaveFile, dwgFullPath), LocalResources.SaveDrawing_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}
			else
			{
				this.mbQsaveCommandStarted = true;
				this.mDoc.CommandEnded += new CommandEventHandler(this.DrawingFileSaved);
				this.mDoc.CommandCancelled += new CommandEventHandler(this.SaveFileCancelled);
				this.mDoc.CommandFailed += new CommandEventHandler(this.SaveFileFailed);
				this.mDoc.SendStringToExecute("_qsave\n", false, false, false);
				// Here true means only that the save was queued; the real outcome arrives later
				// through the callback.
				return true;
			}
		}

		private void SaveFileCancelled(object sender, CommandEventArgs e)
		{
			if ((!this.mbQsaveCommandStarted ? false : e.GlobalCommandName.ToUpper() == "QSAVE"))
			{
				this.SaveFileCleanUp();
				this.mCallbackFileSaved.Invoke(false);
			}
		}

		private void SaveFileCleanUp()
		{
			this.mbQsaveCommandStarted = false;
			this.mDoc.CommandEnded -= new CommandEventHandler(this.DrawingFileSaved);
			this.mDoc.CommandCancelled -= new CommandEventHandler(this.SaveFileCancelled);
			this.mDoc.CommandFailed -= new CommandEventHandler(this.SaveFileFailed);
		}

		private void SaveFileFailed(object sender, CommandEventArgs e)
		{
			if ((!this.mbQsaveCommandStarted ? false : e.GlobalCommandName.ToUpper() == "QSAVE"))
			{
				this.SaveFileCleanUp();
				this.mCallbackFileSaved.Invoke(false);
			}
		}
	}
}
