/*
 * Wraps one Desktop Connector drive and turns local workspace paths into API items, so callers can
 * look up files, read lock and local-cache state, synchronize, download, delete, add files and
 * create folders. Static factories pick a drive from the API's drive list by name or by
 * workspace-path prefix, then build a DocsDrive for the BIM360 drive type or a plain instance for
 * any other type. Each instance operation opens a fresh wrapper from the stored delegate inside a
 * using block. It resolves the path to an item through the protected overload that takes that
 * wrapper, then calls the API. The drive object is fetched lazily and cached. Failures are caught
 * and logged, and the method returns null, false, an empty default or the exception's ReturnCode
 * instead of throwing.
 */
using Autodesk.Civil.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;


namespace ZalvoTix
{   public class DesktopConnectorDrive 
    {
        [Serializable]
        public class InvalidPathException : Exception
        {
            public InvalidPathException()
            {
            }
        }


        [Serializable]
        public class InvalidLockStatusException : Exception
        {
            public InvalidLockStatusException()
            {
            }
        }

        /// <summary>
        /// Outcome codes for a lock attempt; None is explicitly zero, so a default-initialized
        /// field of this type reads as None.
        /// </summary>
        public enum LockFileResult
        {
            None = 0,
            Success = 1,
            LockByMe = 2,
            LockByOthers = 3,
            Fail = 4,
            Error = 5
        }

        /// <summary>
        /// Builds a new FileLogger on the path from GetLogFile for every call and writes one Error
        /// entry. Being static, it serves both the static factories and the instance methods.
        /// </summary>
        protected static void LogError(string message) => new FileLogger(FileLogger.GetLogFile()).Log(FileLogger.LogType.Error, message);

        /// <summary>
        /// Any caller can set this, but only this class and subclasses can read it.
        /// </summary>
        public static bool LogEnabled { protected get; set; }

        /// <summary>
        /// Set by the API-drive constructor. Its value is what the Drive getter passes to
        /// wrapper.GetDrive when no drive is cached yet.
        /// </summary>
        public DriveType DriveType { get; protected set; }

        /// <summary>
        /// Leaves Drive unset, so the first read of Drive asks a wrapper from this delegate for the
        /// drive matching DriveType.
        /// </summary>
        public DesktopConnectorDrive(DesktopConnectorWrapperDelegate wrapperDelegate)
        {
            getDesktopConnectorWrapper = wrapperDelegate;
        }

        public DesktopConnectorDrive(Autodesk.DesktopConnector.API.Drive drive)
        {

            // The delegate creates a new wrapper on every call, and each operation disposes its
            // wrapper at the end of its using block.
            getDesktopConnectorWrapper = new DesktopConnectorWrapperDelegate(() =>
            {
                return new DesktopConnectorApiWrapper();
            });
            
            // The API reports the drive type as a description string; Desc2DriveType maps it back
            // to the enum and gives Undefined when no description matches.
            DriveType = ExtensionUtils.Desc2DriveType(drive.DriveType);
            Drive = drive;
        }

        /// <summary>
        /// Factory invoked at the start of each operation; the wrapper it returns lives only for
        /// that operation.
        /// </summary>
        protected readonly DesktopConnectorWrapperDelegate getDesktopConnectorWrapper;
        protected Autodesk.DesktopConnector.API.Drive _drive;
        public Autodesk.DesktopConnector.API.Drive Drive
        {
            get
            {
                // Lazy load: if GetDrive throws, the error is logged and null is returned. Because
                // _drive stays null, the next read tries again.
                if (_drive == null)
                {
                    using (var wrapper = getDesktopConnectorWrapper())
                    {
                        try
                        {
                            _drive = wrapper.GetDrive(DriveType);
                        }
                        catch (Exception ex)
                        {
                            LogError(ex.Message);
                        }
                    }
                }

                return _drive;
            }
            protected set
            {
                _drive = value;
            }
        }

        /// <summary>
        /// Reading Drive may trigger the lazy lookup. An empty string stands for "no drive", and
        /// Contains relies on an empty WorkspaceRoot meaning no match.
        /// </summary>
        public virtual string Name => Drive == null ? string.Empty : Drive.Name;

        public virtual string WorkspaceRoot => Drive == null ? string.Empty : Drive.WorkspaceLocation;

        /// <summary>
        /// Null passes straight through. The API's type string is compared, case-sensitively, with
        /// the description of DriveType.BIM360 to choose the subclass.
        /// </summary>
        protected static DesktopConnectorDrive CreateDriveInstance(Autodesk.DesktopConnector.API.Drive drive)
        {
            if (drive == null)
                return null;

            if (drive.DriveType.Equals(DriveType.BIM360.GetDescription()))
            {
                return new DocsDrive(drive);
            }
            else
            {
                return new DesktopConnectorDrive(drive);
            }
        }

        /// <summary>
        /// Takes the first drive whose Name equals driveName ignoring case. With no match,
        /// FirstOrDefault yields null, so the result is null; a thrown error also gives null after
        /// logging. Static, so it uses a concrete wrapper rather than the delegate.
        /// </summary>
        public static DesktopConnectorDrive GetDriveByName(string driveName)
        {
            using (var wrapper = new DesktopConnectorApiWrapper())
            {
                DesktopConnectorDrive result = null;
                try
                {
                    var drv = wrapper.GetDrives().FirstOrDefault(m => string.Equals(driveName, m.Name, StringComparison.OrdinalIgnoreCase));
                    result = CreateDriveInstance(drv);
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

            return result;
            }
        }

        /// <summary>
        /// Both strings are lowercased with the invariant culture and the first drive whose
        /// workspace location is a prefix wins. For example, "C:\Work\A\x.dwg" matches a drive
        /// rooted at "c:\work\a". When several drives match, the order of GetDrives decides.
        /// </summary>
        public static DesktopConnectorDrive GetDriveByLocalPath(string filePath)
        {
            using (var wrapper = new DesktopConnectorApiWrapper())
            {
                DesktopConnectorDrive result = null;
                try
                {
                    var drv = wrapper.GetDrives().FirstOrDefault(m => filePath.ToLower(CultureInfo.InvariantCulture).StartsWith(m.WorkspaceLocation.ToLower(CultureInfo.InvariantCulture)));
                    result = CreateDriveInstance(drv);
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

                return result;
            }
        }

        /// <summary>
        /// Asks the workspace check about a single path and reads that same path's entry from the
        /// returned dictionary. Any exception, including a missing key, is logged and yields false.
        /// </summary>
        public static bool IsFileInDrives(string filePath)
        {
            bool isInWorkspace = false;
            try
            { 
                var results = DesktopConnectorApiWrapper.AreFilesInWorkspace(new[] { filePath });
                isInWorkspace = results[filePath];
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
            return isInWorkspace;
        }

        /// <summary>
        /// Success unless the wrapper throws a DesktopConnectorException, whose Code is returned
        /// instead. Other exception types are not caught here.
        /// </summary>
        public virtual ReturnCode GetAvailability()
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                var error = ReturnCode.Success;
                try
                {
                    wrapper.GetAvailability();
                }
                catch (DesktopConnectorException ex)
                {
                    error = ex.Code;
                    LogError(ex.Message);
                }

                return error;
            }
        }

        /// <summary>
        /// Reports each path separately, so a failure on one path is logged and the loop moves on
        /// to the next.
        /// </summary>
        public virtual void FilesClosedWithinRunningProcess(List<string> filePaths)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                foreach (var path in filePaths)
                {
                    try
                    {
                        wrapper.FileClosedWithinRunningProcess(path);
                    }
                    catch (Exception ex)
                    {
                        LogError(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// False when there is no workspace root. Otherwise it is a case-insensitive prefix test;
        /// an exception such as a null path is logged and also gives false.
        /// </summary>
        public virtual bool Contains(string filePath)
        {
            bool result = false;
            try
            {
                result = !string.IsNullOrEmpty(WorkspaceRoot) && filePath.ToLower(CultureInfo.InvariantCulture).StartsWith(WorkspaceRoot.ToLower(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Path lookup and lock query share one wrapper. The result is null when the path does not
        /// resolve to an item or any step throws.
        /// </summary>
        public virtual FileLockStatus GetFileLockStatus(string filePath)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                FileLockStatus lockStatus = null;
                try
                {
                    var item = GetFileItemByPath(wrapper, filePath);
                    if (item != null)
                        lockStatus = GetFileLockStatus(wrapper, item.Id);
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

                return lockStatus;
            }
        }

        protected virtual FileLockStatus GetFileLockStatus(DesktopConnectorApiWrapper wrapper, Autodesk.DesktopConnector.API.ItemId itemId)
        {
            return new FileLockStatus(wrapper.GetLockStatus(itemId));
        }

        /// <summary>
        /// Null when the path does not resolve or the lookup throws.
        /// </summary>
        public virtual FileItem GetFileItemByPath(string localFullPath)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                FileItem item = null;
                try
                {
                    item = GetFileItemByPath(wrapper, localFullPath);
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

                return item;
            }
        }

        /// <summary>
        /// Sends a single-path request and keeps the first result whose Result is Success. With no
        /// successful result, null is returned.
        /// </summary>
        protected virtual FileItem GetFileItemByPath(DesktopConnectorApiWrapper wrapper, string localFullPath)
        {
            FileItem item = null;
            var results = wrapper.GetItemsByWorkspacePaths(new[] { localFullPath });
            foreach (var result in results)
            {
                if (result.Result == Autodesk.DesktopConnector.API.Result.Success)
                {
                    item = new FileItem(result.Item);
                    break;
                }
            }

            return item;
        }

        /// <summary>
        /// Null, rather than an empty list, when the lookup throws.
        /// </summary>
        public virtual List<KeyValuePair<FileItem, bool>> GetFileItemsByPaths(List<string> localFullPaths)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                List<KeyValuePair<FileItem, bool>> items = null;
                try
                {
                    items = GetFileItemsByPaths(wrapper, localFullPaths);
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

                return items;
            }
        }

        /// <summary>
        /// Produces one pair per API result, in the API's order. The bool records whether that
        /// lookup succeeded, and a FileItem is created for failed results too.
        /// </summary>
        protected virtual List<KeyValuePair<FileItem, bool>> GetFileItemsByPaths(DesktopConnectorApiWrapper wrapper, List<string> localFullPaths)
        {
            var items = new List<KeyValuePair<FileItem, bool>>();
            var results = wrapper.GetItemsByWorkspacePaths(localFullPaths);
            foreach (var result in results)
            {
                items.Add(new KeyValuePair<FileItem, bool>(new FileItem(result?.Item), result.Result == Autodesk.DesktopConnector.API.Result.Success));
            }

            return items;
        }

        /// <summary>
        /// True maps to Success. False, meaning the item or its parent folder did not resolve or
        /// the command failed, maps to DesktopConnectorSynchronizeItemError. A
        /// DesktopConnectorException supplies its own Code.
        /// </summary>
        public virtual ReturnCode SynchronizeItem(string itemPath)
        {
            ReturnCode errorCode = ReturnCode.None;
            try
            {
                return ExecuteCommand(itemPath, CommandId.Synchronize) ? ReturnCode.Success : ReturnCode.DesktopConnectorSynchronizeItemError;
            }
            catch (DesktopConnectorException ex)
            {
                errorCode =ex.Code;
                LogError(ex.Message);
            }

            return errorCode;
        }

        /// <summary>
        /// Same flow as SynchronizeItem, but a false result maps to
        /// DesktopConnectorCommandExecuteError.
        /// </summary>
        public virtual ReturnCode DownloadItem(string itemPath)
        {
            ReturnCode errorCode = ReturnCode.None;
            try
            {
                return ExecuteCommand(itemPath, CommandId.Download)? ReturnCode.Success : ReturnCode.DesktopConnectorCommandExecuteError;
            }
            catch (DesktopConnectorException ex)
            {
                errorCode = ex.Code;
                LogError(ex.Message);
            }

            return errorCode;
        }

        /// <summary>
        /// The command context needs the parent folder's id plus the item's id. For
        /// "C:\ws\P\a.dwg", the parent "C:\ws\P" is resolved as well, and either lookup failing
        /// returns false. Exceptions propagate to the callers, which catch
        /// DesktopConnectorException.
        /// </summary>
        protected bool ExecuteCommand(string itemPath, CommandId cmdId)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                var item = GetFileItemByPath(wrapper, itemPath);
                if (item != null)
                {
                    var parentFolderPath = Path.GetDirectoryName(itemPath);
                    var itemParentFolder = GetFileItemByPath(wrapper, parentFolderPath);
                    if (itemParentFolder != null)
                    {
                        var cmdContext = new Autodesk.DesktopConnector.API.CommandContext(itemParentFolder.Id, new Autodesk.DesktopConnector.API.ItemId[] { item.Id });
                        return wrapper.ExecuteCommand(cmdContext, cmdId);
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Sends one Download command for all items under folderItem. A null folder or an empty
        /// list skips the API call and returns None.
        /// </summary>
        public virtual ReturnCode DownloadItems(FileItem folderItem,List<FileItem> items)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                ReturnCode errorCode = ReturnCode.None;
                try
                {
                    if (folderItem != null && items.Count > 0)
                    {
                        var cmdContext = new Autodesk.DesktopConnector.API.CommandContext(folderItem.Id, items.Select(m => m.Id));
                        return wrapper.ExecuteCommand(cmdContext, CommandId.Download) ? ReturnCode.Success : ReturnCode.DesktopConnectorCommandExecuteError;
                    }
                }
                catch (DesktopConnectorException ex)
                {
                    errorCode = ex.Code;
                    LogError(ex.Message);
                }

                return errorCode;
            }
        }
        
        /// <summary>
        /// Walks up the path until an existing folder resolves, then creates each missing level on
        /// the way back down. Example: for "C:\ws\P\A\B" with only P existing, A is created under P
        /// and then B under A. Null propagates if no ancestor resolves.
        /// </summary>
        protected virtual FileItem GetOrCreateFolder(DesktopConnectorApiWrapper wrapper, string folderPath)
        {
            FileItem folderItem = GetFileItemByPath(wrapper, folderPath);
            if (folderItem == null)
            {
                var parentFolderItem = GetOrCreateFolder(wrapper,Path.GetDirectoryName(folderPath));
                if(parentFolderItem != null)
                {
                    folderItem = wrapper.GetOrCreateFolder(parentFolderItem.Id, Path.GetFileName(folderPath));
                }
            }

            return folderItem;
        }

        /// <summary>
        /// Only paths inside this drive's workspace are attempted. True once a folder item, found
        /// or created, is returned.
        /// </summary>
        public virtual bool CreateFolder(string folderPath)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                bool result = false;
                try
                {
                    if (Contains(folderPath))
                    {
                        result = GetOrCreateFolder(wrapper, folderPath) != null;
                    }
                }
                catch (DesktopConnectorException ex)
                {
                    LogError(ex.Message);
                }

                return result;
            }
        }

        /// <summary>
        /// None when the path does not resolve; otherwise the delete result maps to Success or
        /// DesktopConnectorDeleteItemError.
        /// </summary>
        public virtual ReturnCode DeleteFile(string filePath)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                ReturnCode errorCode = ReturnCode.None;
                try
                {
                    var item = GetFileItemByPath(wrapper, filePath);
                    if (item != null)
                    {
                        return wrapper.DeleteItem(item.Id) ? ReturnCode.Success : ReturnCode.DesktopConnectorDeleteItemError;
                    }
                }
                catch (DesktopConnectorException ex)
                {
                    errorCode = ex.Code;
                    LogError(ex.Message);
                }

                return errorCode;
            }
        }

        /// <summary>
        /// Resolves the folder with this wrapper, then the FileItem overload opens a second wrapper
        /// for the listing. Null when the folder does not resolve.
        /// </summary>
        public virtual List<FileItem> GetFolderContent(string folder)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                List<FileItem> result = null;
                try
                {
                    var item = GetFileItemByPath(wrapper, folder);
                    if (item != null)
                    {
                        result = GetFolderContent(item);
                    }
                }
                catch (DesktopConnectorException ex)
                {
                    LogError(ex.Message);
                }
                
                return result;
            }
        }

        public virtual List<FileItem> GetFolderContent(FileItem item)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                List<FileItem> result = null;
                try
                {
                    result = wrapper.GetFolderContents(item.Id).Select(m => new FileItem(m)).ToList();
                }
                catch (DesktopConnectorException ex)
                {
                    LogError(ex.Message);
                }

                return result;
            }
        }

        /// <summary>
        /// Maps the API's LocalState property text to the enum. The dictionary is rebuilt on each
        /// call and matched exactly, so unknown or differently-cased text gives eNotApplicable.
        /// </summary>
        public virtual LocalState GetLocalState(string itemPath)
        {
            var states = new Dictionary<string, LocalState>
                    {
                        { "Stale", LocalState.eStale },
                        { "Not cached", LocalState.eNotCached },
                        { "New", LocalState.eNew },
                        { "Modified", LocalState.eModified },
                        { "Cached", LocalState.eCached },
                        { "Error", LocalState.eError },
                        { "Conflict", LocalState.eConflict }
                    };

            var descState = LocalState.eNotApplicable;
            using (var wrapper = getDesktopConnectorWrapper())
            {
                try
                {
                    var item = GetFileItemByPath(wrapper, itemPath);
                    if (item != null)
                    {
                        var propArray = wrapper.GetProperties(new Autodesk.DesktopConnector.API.ItemId[] { item.Id }, new string[] { "LocalState" });
                        // The property list is filtered by the item's RelativePath, ignoring case,
                        // to find the entry that belongs to this item.
                        var localState = propArray.FirstOrDefault(s => s.RelativePath.Equals(item.RelativePath, StringComparison.OrdinalIgnoreCase));
                        if (localState != null)
                        {
                            var localStateValue = localState.Value.ToString();
                            if (states.ContainsKey(localStateValue))
                            {
                                descState = states[localStateValue];
                            }
                        }
                    }
                }
                catch (DesktopConnectorException ex)
                {
                    LogError(ex.Message);
                }
            }

            return descState;
        }

        /// <summary>
        /// Returns the files added and the files the API refused. Paths that do not exist on disk
        /// land in neither list. Example: of three paths with one missing and one refused, one is
        /// added and one fails. If the parent folder does not resolve, both lists are empty. An
        /// exception keeps what was recorded before it.
        /// </summary>
        public virtual (List<string>, List<string>) AddFile(string parentFolder, List<string> fullPathsOfFilesToAdd)
        {
            using (var wrapper = getDesktopConnectorWrapper())
            {
                var addedFiles = new List<string>();
                var failedFiles = new List<string>();
                try
                {
                    var item = GetFileItemByPath(wrapper, parentFolder);
                    if (item != null &&
                        item.Item != null &&
                        item.Item.Id != null)
                    {
                        foreach (var file in fullPathsOfFilesToAdd)
                        {
                            if (System.IO.File.Exists(file))
                            {
                                if (wrapper.AddFile(item.Item.Id, file))
                                    addedFiles.Add(file);
                                else
                                    failedFiles.Add(file);
                            }
                        }
                    }

                }
                catch (DesktopConnectorException ex)
                {
                    LogError(ex.Message);
                }

                return (addedFiles, failedFiles);
            }

        }
    }
}
