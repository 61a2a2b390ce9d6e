/*
 * Wraps a DocsDrive in methods that turn its ReturnCode results into DesktopConnectorErrorCode
 * values through ConvertErrorCode, or reduce them to bools. Each instance builds one drive in its
 * constructor and keeps it until C_ReleaseDesDriveData disposes and clears it, so that call must
 * be the last one on an instance. DCIsOnline and C_HasDriveName build and dispose their own
 * short-lived drive and swallow exceptions. The static constructor adds an assembly resolver and
 * removes it on domain unload or process exit. The logging flag is static, so all instances share
 * it.
 */
using AeccCollaborationUtils;
using ZalvoTix;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace AeccDCAPIWrapper
{
	public class AeccDCAPIWrapper
	{
		/// <summary>
		/// Mirrors the value last passed to C_SetAeccLoggingEnabled; the getter returns this copy,
		/// not DesktopConnectorDrive.LogEnabled.
		/// </summary>
		private static bool _enableLogging = false;

		private DocsDrive _docsDrive;

		/// <summary>
		/// Runs once, before any member of this class is first used, so the resolver is registered
		/// before any instance method runs.
		/// </summary>
		static AeccDCAPIWrapper()
		{
			LocalAssemblyReslover.AddResolver();
			// Hooking both events means the resolver is removed whether the domain is unloaded or
			// the process ends.
			AppDomain.CurrentDomain.DomainUnload += OnDomainExit;
			AppDomain.CurrentDomain.ProcessExit += OnDomainExit;
		}

		private static void OnDomainExit(object sender, EventArgs e)
		{
			LocalAssemblyReslover.RemoveResolver();
		}

		public static DesktopConnectorErrorCode ConvertErrorCode(ReturnCode errorCode)
		{
			// Unlisted codes, ReturnCode.Failed among them, become eGeneralFailure.
			switch (errorCode)
			{
			case ReturnCode.Success:
				return DesktopConnectorErrorCode.eSuccess;

			case ReturnCode.ConnectionBroken:
				return DesktopConnectorErrorCode.eConnectionBroken;

			case ReturnCode.UserLoggedOut:
				return DesktopConnectorErrorCode.eUserLoggedOut;

			case ReturnCode.NotOnline:
				return DesktopConnectorErrorCode.eDesktopConnectorNotOnline;

			case ReturnCode.WritePermissionRequired:
				return DesktopConnectorErrorCode.eWritePermissionRequired;

			case ReturnCode.OriginalFileNotFound:
				return DesktopConnectorErrorCode.eOgigialFileNotFound;

			case ReturnCode.JsonFileParseFailed:
				return DesktopConnectorErrorCode.eJsonFileParseFailed;

			case ReturnCode.NotifySendBox:
				return DesktopConnectorErrorCode.eNotifySendBoxFailed;

			default: break;
			}
			return DesktopConnectorErrorCode.eGeneralFailure;
		}

		public AeccDCAPIWrapper()
		{
			_docsDrive = new DocsDrive();
		}

		private DocsDrive GetDocsDrive()
		{
			return _docsDrive;
		}

		public void C_ReleaseDesDriveData()
		{
			// The null check makes a second call do nothing, and the cast test covers a drive type
			// that does not implement IDisposable.
			if (_docsDrive != null)
			{
				IDisposable disposable = _docsDrive as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}

				// After this, GetDocsDrive returns null to every instance method.
				_docsDrive = null;
			}
		}

		public static void C_SetAeccLoggingEnabled(bool isAeccLoggingEnabled)
		{
			_enableLogging = isAeccLoggingEnabled;
			DesktopConnectorDrive.LogEnabled = isAeccLoggingEnabled;
		}

		public static bool C_GetAeccLoggingEnabled()
		{
			return _enableLogging;
		}

		public static bool C_IsOnline()
		{
			// Any code other than eSuccess counts as offline, including eGeneralFailure from a
			// swallowed exception.
			return (DCIsOnline() == DesktopConnectorErrorCode.eSuccess);
		}

		/// <summary>
		/// Uses a fresh drive so it works without an instance. Any exception leaves the result as
		/// Failed, which converts to eGeneralFailure.
		/// </summary>
		public static DesktopConnectorErrorCode DCIsOnline()
		{
			ReturnCode result = ReturnCode.Failed;

			try
			{
				DocsDrive docsDrive = new DocsDrive();
				result = docsDrive.GetAvailability();
				IDisposable disposable = docsDrive as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			catch (Exception)
			{
			}

			return ConvertErrorCode(result);
		}

		public DesktopConnectorErrorCode C_DownloadFolder(string folder)
		{
			// Callers must pass a path without a trailing backslash; this is checked only in debug
			// builds.
			Debug.Assert(!folder.EndsWith("\\"));

			return ConvertErrorCode(GetDocsDrive().DownloadItem(folder));
		}

		public DesktopConnectorErrorCode C_DownloadFile(string filePath)
		{
			return ConvertErrorCode(GetDocsDrive().DownloadItem(filePath));
		}

		public bool C_IsItemExist(string folder)
		{
			// Both existence checks forward to C_IsRemoteItemExist, so they all use the same
			// GetFileItemByPath lookup.
			return C_IsRemoteItemExist(folder);
		}

		public bool C_IsLocalItemExist(string localPath)
		{
			return C_IsRemoteItemExist(localPath);
		}

		public bool C_IsRemoteItemExist(string itemPath)
		{
			if (GetDocsDrive().GetFileItemByPath(itemPath) == null)
				return false;

			return true;
		}

		public bool C_HasDriveName()
		{
			bool result = false;

			try
			{
				DocsDrive drive = new DocsDrive();
				// A null or empty Name gives false, and so does any exception, which leaves result
				// at its initial value.
				result = !string.IsNullOrEmpty(drive.Name);
				IDisposable disposable = drive as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			catch (Exception)
			{
			}

			return result;
		}

		public DesktopConnectorErrorCode C_DeleteFile(string itemPath)
		{
			return ConvertErrorCode(GetDocsDrive().DeleteFile(itemPath));
		}

		public bool C_CreateFolder(string folderPath)
		{
			return GetDocsDrive().CreateFolder(folderPath);
		}

		public bool C_IsDehydratedItem(string itemPath)
		{
			return (GetDocsDrive().GetLocalState(itemPath) == LocalState.Dehydrated);
		}

		public bool C_IsPinnedItem(string itemPath)
		{
			return (GetDocsDrive().GetLocalState(itemPath) == LocalState.Pinned);
		}

		public void C_SetLocalStateFile(string itemPath)
		{
			// The single path is wrapped in a one-element list because
			// FilesClosedWithinRunningProcess takes a list.
			List<string> filePaths = new List<string>();
			filePaths.Add(itemPath);
			GetDocsDrive().FilesClosedWithinRunningProcess(filePaths);
		}

		/// <summary>
		/// Looks only at the folder's direct children and downloads just the "_Shortcuts" subfolder
		/// and the "ShortcutsFolders.xml" file.
		/// </summary>
		public static DesktopConnectorErrorCode DownloadFolderShortcutFiles(DocsDrive drive, FileItem folderItem)
		{
			var shortCutFileItems = new List<FileItem>();
			var folderItems = drive.GetFolderContent(folderItem);
			if (folderItems != null)
			{
				foreach (FileItem item in folderItems)
				{
					// With ignoreCase true, string.Compare returns 0 for names such as
					// "_SHORTCUTS"; the IsFolder test keeps a file with that name from matching.
					if (item.IsFolder && 0 == string.Compare(item.Name, "_Shortcuts", true))
					{
						shortCutFileItems.Add(item);
					}
					else if (!item.IsFolder && 0 == string.Compare(item.Name, "ShortcutsFolders.xml", true))
					{
						shortCutFileItems.Add(item);
					}
				}
			}

			// If the content is null or nothing matches, nothing is downloaded and eSuccess is
			// returned.
			if (shortCutFileItems.Count > 0)
			{
				return ConvertErrorCode(drive.DownloadItems(folderItem, shortCutFileItems));
			}

			return DesktopConnectorErrorCode.eSuccess;
		}

		public DesktopConnectorErrorCode C_DownloadShortcutFolder(string itemPath)
		{
			// This has the same precondition as C_DownloadFolder and downloads the whole item
			// through DownloadItem, not through DownloadFolderShortcutFiles.
			Debug.Assert(!itemPath.EndsWith("\\"));

			return ConvertErrorCode(GetDocsDrive().DownloadItem(itemPath));
		}
	}
}
