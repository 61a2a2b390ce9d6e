/*
 * Turns the active drawing into an SPD scene file through a chain of asynchronous steps that ends
 * in a single callback. Convert subscribes to the document's command events, creates a fresh temp
 * folder, turns off file dialogs and queues a command-line eTransmit that writes a zip there. When
 * that command ends, the handler restores FILEDIA, unsubscribes, unzips the package and starts
 * Dwg2Spd.exe on the unzipped drawing. When the process exits, the callback receives whether a
 * non-empty output.spd exists. Cancel, failure, extraction errors and start errors delete the temp
 * folder and report false; on success the folder is kept so the SPD file can be read from
 * SpdFilePath.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace Autodesk.AutoCAD.WebServices.CloudRender
{
	internal class DwgToSpdConverter
	{
		/// <summary>
		/// Set just before the command is queued and cleared in cleanup. The handlers use it to
		/// react only to the eTransmit this object started.
		/// </summary>
		private bool mbEtransmitCommandStarted;

		private string msTempPath;

		private short msOrgnFileDia;

		private Action<bool> mCallbackTranslationDone;

		private Autodesk.AutoCAD.ApplicationServices.Document mDoc;

		/// <summary>
		/// These suffixes start with a backslash because msTempPath has no trailing separator. For
		/// example, the zip path becomes the temp folder's "etransmit" folder followed by
		/// "\drawing_transmit.zip".
		/// </summary>
		private string msZipFileName = "\\drawing_transmit.zip";

		private string msUnzipFolder = "\\unzipFiles";

		private string msSpdFilename = "\\output.spd";

		private string msTranlationExeLoc = "Dwg2Spd.exe";

		public string DwgFileName
		{
			get
			{
				// This takes the text after the last backslash. For "C:\Work\a.dwg" it gives
				// "a.dwg"; with no backslash, LastIndexOf returns -1, so the whole string is
				// returned.
				string dwgFileName = this.mDoc.Database.Filename;
				return dwgFileName.Substring(dwgFileName.LastIndexOf("\\") + 1);
			}
		}

		public string DwgFilePath
		{
			get
			{
				return string.Concat(this.msTempPath, this.msUnzipFolder, "\\", this.DwgFileName);
			}
		}

		public string DirectoryPath
		{
			get
			{
				return this.msTempPath;
			}
		}

		public string SpdFilePath
		{
			get
			{
				return string.Concat(this.msTempPath, this.msSpdFilename);
			}
		}

		public DwgToSpdConverter(Autodesk.AutoCAD.ApplicationServices.Document doc, Action<bool> callback)
		{
			if (doc != null)
			{
				if (callback != null)
				{
					this.mCallbackTranslationDone = callback;
					this.mDoc = doc;
					return;
				}
				else
				{
					throw new ArgumentNullException("callback");
				}
			}
			else
			{
				throw new ArgumentNullException("doc");
			}
		}

		public bool Convert()
		{
			return this.CreateEtransmitFile();
		}

		private bool CreateEtransmitFile()
		{
			// The handlers are attached before the command is queued, so its completion cannot be
			// missed.
			this.mDoc.CommandEnded += new CommandEventHandler(this.DrawingPackageCreated);
			this.mDoc.CommandCancelled += new CommandEventHandler(this.DrawingPackageCreationCanceled);
			this.mDoc.CommandFailed += new CommandEventHandler(this.DrawingPackageCreationFailed);
			try
			{
				this.msTempPath = Path.GetTempPath();
				// The tick count makes each run's folder name distinct, so separate conversions do
				// not share files.
				this.msTempPath += string.Format("etransmit{0}", DateTime.Now.Ticks);
				Directory.CreateDirectory(this.msTempPath);
			}
			catch (Exception)
			{
				// This path returns false without queuing the command, and the callback is not
				// invoked.
				return false;
			}
			// The user's FILEDIA value is saved, then set to 0 so eTransmit takes the zip path
			// from the command line instead of opening a dialog. PackageCreationCleanup restores
			// the saved value.
			this.msOrgnFileDia = (short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("FILEDIA");
			Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("FILEDIA", (short)0);

			// The path is quoted so that spaces in the temp path survive, and the trailing newline
			// submits the command.
			string cmd = string.Format("_-etransmit _create \"" + this.msTempPath + this.msZipFileName + "\"\n");
			this.mbEtransmitCommandStarted = true;
			this.mDoc.SendStringToExecute(cmd, false, false, true);
			return true;
		}

		private void DrawingPackageCreated(object sender, CommandEventArgs e)
		{
			// These events fire for every command in the document. The flag and the command-name
			// match ignore everything except this eTransmit run.
			if ((!this.mbEtransmitCommandStarted ? false : e.GlobalCommandName.ToUpper() == "-ETRANSMIT"))
			{
				// Cleanup runs first, so later commands no longer reach these handlers and FILEDIA
				// is back to the user's value before the slower steps begin.
				this.PackageCreationCleanup();
				if (this.ExtractDrawingPackage())
				{
					this.DoSpdTranslation();
					return;
				}
				else
				{
					this.DeleteDirectory();
					this.mCallbackTranslationDone.Invoke(false);
				}
			}
		}

		private void DrawingPackageCreationCanceled(object sender, CommandEventArgs e)
		{
			if ((!this.mbEtransmitCommandStarted ? false : e.GlobalCommandName.ToUpper() == "-ETRANSMIT"))
			{
				this.PackageCreationCleanup();
				this.DeleteDirectory();
				this.mCallbackTranslationDone.Invoke(false);
			}
		}

		private void DrawingPackageCreationFailed(object sender, CommandEventArgs e)
		{
			if ((!this.mbEtransmitCommandStarted ? false : e.GlobalCommandName.ToUpper() == "-ETRANSMIT"))
			{
				this.PackageCreationCleanup();
				this.DeleteDirectory();
				this.mCallbackTranslationDone.Invoke(false);
			}
		}

		public void DeleteDirectory()
		{
			if (Directory.Exists(this.DirectoryPath))
			{
				Directory.Delete(this.DirectoryPath, true);
			}
		}

		/// <summary>
		/// Returns false if eTransmit produced no zip or if extraction throws. The exception text
		/// is only written to Trace.
		/// </summary>
		private bool ExtractDrawingPackage()
		{
			string zipFilePath = this.msTempPath + this.msZipFileName;
			string unzipFilePath = this.msTempPath + this.msUnzipFolder;
			if (!File.Exists(zipFilePath))
			{
				return false;
			}
			try
			{
				ZipFile.ExtractToDirectory(zipFilePath, unzipFilePath);
				return true;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				Trace.WriteLine(ex.StackTrace);
			}
			return false;
		}

		public long GetFileSize()
		{
			// This measures the original drawing on disk, not the packaged copy, and returns 0 if
			// that file is absent.
			FileInfo fileInfo = new FileInfo(this.mDoc.Database.Filename);
			if (fileInfo.Exists)
			{
				return fileInfo.Length;
			}
			return 0;
		}

		private void OnTranslationProcessExited(object sender, EventArgs e)
		{
			bool isSpdFileCreated = false;
			try
			{
				FileInfo spdFileInfo = new FileInfo(this.SpdFilePath);
				// A missing or zero-length SPD file counts as failure. The folder is deleted in
				// that case, and an IOException from the delete is ignored.
				if ((!File.Exists(this.SpdFilePath) ? true : spdFileInfo.Length == 0))
				{
					try
					{
						this.DeleteDirectory();
					}
					catch (IOException)
					{
					}
				}
				else
				{
					isSpdFileCreated = true;
				}
			}
			finally
			{
				// Because this is in finally, the callback still fires if checking or deleting
				// throws something other than IOException.
				this.mCallbackTranslationDone.Invoke(isSpdFileCreated);
			}
		}

		private void PackageCreationCleanup()
		{
			this.mbEtransmitCommandStarted = false;
			Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("FILEDIA", this.msOrgnFileDia);
			this.mDoc.CommandEnded -= new CommandEventHandler(this.DrawingPackageCreated);
			this.mDoc.CommandCancelled -= new CommandEventHandler(this.DrawingPackageCreationCanceled);
			this.mDoc.CommandFailed -= new CommandEventHandler(this.DrawingPackageCreationFailed);
		}

		private void DoSpdTranslation()
		{
			Process spdTranslationProcess = new Process();
			// The converter is named without a directory, so it is located by the process start
			// search rules.
			spdTranslationProcess.StartInfo.FileName = this.msTranlationExeLoc;
			spdTranslationProcess.StartInfo.CreateNoWindow = true;
			spdTranslationProcess.StartInfo.UseShellExecute = false;
			string currentDwgFile = this.mDoc.Database.Filename;
			string currentDwgFileName = currentDwgFile.Substring(currentDwgFile.LastIndexOf("\\"));
			spdTranslationProcess.StartInfo.Arguments = string.Concat(new string[] { "\"", this.msTempPath, this.msUnzipFolder, currentDwgFileName, "\" \"", this.msTempPath, this.msSpdFilename, "\"" });
			try
			{
				spdTranslationProcess.Exited += new EventHandler(this.OnTranslationProcessExited);
				// Exited is raised only when EnableRaisingEvents is true, and the whole success
				// path depends on that handler.
				spdTranslationProcess.EnableRaisingEvents = true;
				spdTranslationProcess.Start();
			}
			catch (Exception)
			{
				// If the process cannot start, no Exited event will come, so the failure is
				// reported here instead.
				this.DeleteDirectory();
				this.mCallbackTranslationDone.Invoke(false);
			}
		}
	}
}
