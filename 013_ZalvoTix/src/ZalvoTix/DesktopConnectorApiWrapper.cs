using Autodesk.DesktopConnector.API;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace ZalvoTix
{
    /// <summary>
    /// Thin layer over DesktopConnectorService. Every call goes through WrapApiCall or
    /// WrapApiCallWithReturn, so callers only see DesktopConnectorException. Drives and property
    /// definitions are cached per instance. Dispose the wrapper to release the service.
    /// </summary>
    public class DesktopConnectorApiWrapper : IDisposable
    {
        private bool disposed = false;
        private readonly DesktopConnectorService service;
        /// <summary>
        /// These caches live only as long as this instance. A drive or definition list that was not
        /// found is never stored, so it is looked up again on the next call.
        /// </summary>
        protected readonly Dictionary<DriveType, Drive> _drives = new Dictionary<DriveType, Drive>();
        protected readonly Dictionary<DriveType, List<PropertyDefinition>> _propertyDefs = new Dictionary<DriveType, List<PropertyDefinition>>();
        /// <summary>
        /// Prefix of the item ids that ConvertIdToPath accepts. The remainder is Base64 of the
        /// UTF-8 relative path.
        /// </summary>
        private const string ID_PREFIX = "dc-urn:";

        /// <summary>
        /// Consturctor
        /// </summary>
        public DesktopConnectorApiWrapper()
        {
            service = new DesktopConnectorService();
        }

        /// <summary>
        /// Call this method when all operations are finished.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Call this method when all operations are finished.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Only the managed service is released, and only on an explicit Dispose. The
                    // finalizer path passes false and touches no other objects.
                    service.Dispose();
                }
                disposed = true;
            }
        }

        ~DesktopConnectorApiWrapper()
        {
            Dispose(false);
        }
        #region Wrappers around API methods

        /// <summary>
        /// Checks whether the given files are in a Desktop Connector workspace.
        /// </summary>
        /// <exception cref="ArgumentNullException">The host parameter is null.</exception>
        /// <exception cref="ApiException">Base exception of DesktopConnectorApi exceptions.</exception>
        /// <exception cref="DesktopConnectorNotInstalledException">Desktop Connector is not installed.</exception>
        /// <exception cref="DesktopConnectorNotRunningException">Desktop Connector is not running.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        public static IDictionary<string, bool> AreFilesInWorkspace(IEnumerable<string> filePaths)
        {
            // Static, so it needs no instance and no service connection of its own.
            return WrapApiCallWithReturn(() => DesktopConnectorService.AreFilesInWorkspace(filePaths));
        }

        public virtual Drive GetDrive(DriveType driveType)
        {
            if (!_drives.ContainsKey(driveType))
            {
                // Drives are matched by comparing the Drive's DriveType string with the enum's
                // description. If two drives match, the first one returned wins, and it stays
                // cached.
                var drive = GetDrives().FirstOrDefault(s => s.DriveType == driveType.GetDescription());
                if (drive != null)
                {
                    _drives[driveType] = drive;
                }
            }

            if (!_drives.ContainsKey(driveType))
            {
                return null;
            }
            return _drives[driveType];
        }

        /// <summary>
        /// Not clear why we can't use the GetPropertyDefinition() API call.
        /// It is better to make the call only once for the drive type, though.
        /// </summary>
        /// <param name="driveType"></param>
        /// <returns></returns>
        public virtual List<PropertyDefinition> GetPropertyDefinitions(DriveType driveType)
        {
            // The definitions are fetched at most once per drive type for each instance. A missing
            // drive yields null and is not cached.
            if (!_propertyDefs.ContainsKey(driveType))
            {
                //Get Drive User is responding too
                var drive = GetDrive(driveType);
                if (drive != null)
                {
                    // ToList fixes the result, so later reads do not query the service again.
                    _propertyDefs[driveType] = GetPropertyDefinitions(drive.Id).ToList();
                }
            }

            if (!_propertyDefs.ContainsKey(driveType))
            {
                return null;
            }
            return _propertyDefs[driveType];
        }

        /// <summary>
        /// Finds the desktop connector path in the registry and then
        /// notifies the desktop connector of the currently running process via its API.
        /// </summary>
        /// <exception cref="ArgumentNullException">The host parameter is null.</exception>
        /// <exception cref="ApiException">Base exception of DesktopConnectorApi exceptions.</exception>
        /// <exception cref="DesktopConnectorNotInstalledException">Desktop Connector is not installed.</exception>
        /// <exception cref="DesktopConnectorNotRunningException">Desktop Connector is not running.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        public virtual void GetAvailability()
        {
            WrapApiCall(() => service.Discover());
        }

        /// <summary>
        /// Enumerates all Desktop Connector drives. The drives may reference different cloud storage providers as well as possible differend instances of Desktop Connector.
        /// </summary>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Drive objects.</returns>
        public virtual IEnumerable<Drive> GetDrives()
        {
            return WrapApiCallWithReturn(() => service.GetDrives());
        }

        /// <summary>
        /// Enumerates all Property Definitions for a given Drive ID.
        /// </summary>
        /// <param name="Guid driveId">String that represents a Drive ID.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentException">The driveId parameter has invalid value.</exception>
        /// <exception cref="ItemNotFoundException">Given Drive ID doesn't exist.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Drive objects.</returns>
        public virtual IEnumerable<PropertyDefinition> GetPropertyDefinitions(Guid driveId)
        {
            return WrapApiCallWithReturn(() => service.GetPropertyDefinitions(driveId));
        }

        /// <summary>
        /// Enumerates the contents of the given folder item.
        /// </summary>
        /// <param name="Item parentFolderId">Identifier of the parent folder.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The parentFolderId parameter is null.</exception>
        /// <exception cref="ItemNotFoundException">Given parentFolder item was not found.</exception>
        /// <exception cref="ItemNotFolderException">Given parentFolder item is not a folder.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Item objects.</returns>
        public virtual IEnumerable<Item> GetFolderContents(ItemId parentFolderId)
        {
            return WrapApiCallWithReturn(() => service.GetFolderContents(parentFolderId));
        }

        /// <summary>
        /// Enumerates the contents of the given folder item.
        /// </summary>
        /// <param name="Guid driveId">Identifier of the parent folder's DriveID</param>
        /// <param name="String parentFolderId">Identifier of the parent folder.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The parentFolderId parameter is null.</exception>
        /// <exception cref="ItemNotFoundException">Given parentFolder item was not found.</exception>
        /// <exception cref="ItemNotFolderException">Given parentFolder item is not a folder.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Item objects.</returns>
        public virtual IEnumerable<Item> GetFolderContents(Guid driveId, string parentFolderId)
        {
            // UrnIdToItem throws ResourceNotFound rather than returning null. So an unknown URN
            // ends in an exception here, not in the empty list.
            var item = UrnIdToItem(driveId, parentFolderId);
            if (item == null)
            {
                return new List<Item>();
            }
            return GetFolderContents(item.Id);
        }

        /// <summary>
        /// Enumerates all child folders of given folder item.
        /// </summary>
        /// <param name="Item parentFolderId">Identifier of the parent folder.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The parentFolderId parameter is null.</exception>
        /// <exception cref="ItemNotFoundException">Given parentFolder item was not found.</exception>
        /// <exception cref="ItemNotFolderException">Given parentFolder item is not a folder.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Item objects.</returns>
        public virtual IEnumerable<Item> GetChildFolders(ItemId parentFolderId)
        {
            return WrapApiCallWithReturn(() => service.GetChildFolders(parentFolderId));
        }

        /// <summary>
        /// Enumerates all child folders of given folder item.
        /// </summary>
        /// <param name="Guid driveId">Identifier of the parent folder's DriveID</param>
        /// <param name="String parentFolderId">Identifier of the parent folder.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The parentFolderId parameter is null.</exception>
        /// <exception cref="ItemNotFoundException">Given parentFolder item was not found.</exception>
        /// <exception cref="ItemNotFolderException">Given parentFolder item is not a folder.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Item objects.</returns>
        /// 
        public virtual IEnumerable<Item> GetChildFolders(Guid driveId, string parentFolderId)
        {
            var item = UrnIdToItem(driveId, parentFolderId);
            if (item == null)
            {
                return new List<Item>();
            }
            return GetChildFolders(item.Id);
        }

        /// <summary>
        /// Gets the lock status of an item.
        /// </summary>
        /// <param name="ItemId itemId">Identifier of the target item.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The itemId parameter is null.</exception>
        /// <exception cref="ItemNotFoundException">Given item was not found.</exception>
        /// <exception cref="NotSupportedException">Only files support locking, but given item is not a file.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>A LockStatus object which defines whether an item is locked and if a lock is locally managed.</returns>
        public virtual LockStatus GetLockStatus(ItemId itemId)
        {
            var status = GetLockStatus(new[] { itemId });
            // Anything other than exactly one status, including none or several, is reported as
            // null instead of picking one.
            if (status == null || status.Count() != 1)
            {
                return null;
            }

            return status.First();
        }

        /// <summary>
        /// Gets the lock status of an item.
        /// </summary>
        /// <param name="IEnumerable<ItemId> itemIds">List of item IDs that need their lock statuses.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The itemIds parameter is null.</exception>
        /// <exception cref="ResourceNotFoundException">Given item was not found.</exception>
        /// <exception cref="NotSupportedException">Only files support locking, but given item is not a file.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of LockStatus objects which defines whether an item is locked and if a lock is locally managed.</returns>
        public virtual IEnumerable<LockStatus> GetLockStatus(IEnumerable<ItemId> itemIds)
        {
            // An empty list returns at once with no service call. Count() enumerates the sequence,
            // and the service enumerates it again, so a lazy sequence is read twice.
            if (itemIds.Count() == 0)
            {
                return new List<LockStatus>();
            }

            var result = WrapApiCallWithReturn(() => service.GetLockStatus(itemIds));
            return result.Status;
        }

        /// <summary>
        /// Gets the lock status of an item.
        /// </summary>
        /// <param name="Guid driveId">Identifier of the DriveID</param>
        /// <param name="IEnumerable<string> urnIds">List of item URN IDs that need their lock statuses.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The itemIds parameter is null.</exception>
        /// <exception cref="ResourceNotFoundException">Given item was not found.</exception>
        /// <exception cref="NotSupportedException">Only files support locking, but given item is not a file.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of LockStatus objects which defines whether an item is locked and if a lock is locally managed.</returns>
        public virtual IEnumerable<LockStatus> GetLockStatus(Guid driveId, IEnumerable<string> urnIds)
        {
            if (urnIds.Count() == 0)
            {
                return new List<LockStatus>();
            }

            var items = UrnIdsToItems(driveId, urnIds);

            // Only the items the client resolved are queried. The result can be shorter than
            // urnIds, and its positions need not line up with them.
            return GetLockStatus(items.Select(s => s.Id));
        }

        /// <summary>
        /// Gets property values for a list of items and a list of properties to get on those items.
        /// </summary>
        /// <param name="IEnumerable<ItemId> itemIds">List of item IDs.</param>
        /// <param name="IEnumerable<Guid> propertyDefinitionIds">List of property definition IDs.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentException">The count of property IDs doesn't match the count of URNs.</exception>
        /// <exception cref="ResourceNotFoundException">At least one id doesn't reference any existing item.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of PropertyValue objects.</returns>
        public virtual IEnumerable<PropertyValue> GetProperties(IEnumerable<ItemId> itemIds, IEnumerable<string> propertyDefinitionIds)
        {
            // If either list is empty, an empty result is returned without asking the service.
            if (itemIds.Count() == 0 || propertyDefinitionIds.Count() == 0)
            {
                return new List<PropertyValue>();
            }

            var result = WrapApiCallWithReturn(() => service.GetProperties(itemIds, propertyDefinitionIds));
            return result.Values;
        }

        /// <summary>
        /// Convert the URN ID to Item Ids. 
        /// </summary>
        /// <param name="Guid driveId">Identifier of the DriveID</param>
        /// <param name="String urnIds">The type Id prefiex "dc-urn:" should be stripped off before calling.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The itemIds parameter is null.</exception>
        /// <exception cref="ResourceNotFoundException">Given item was not found.</exception>
        /// <exception cref="NotSupportedException">Only files support locking, but given item is not a file.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An  Item object.</returns>
        protected virtual Item UrnIdToItem(Guid driveId, string urnId)
        {
            //Decode the relative path from the URN ID
            string relativePath = ConvertIdToPath(urnId);

            // The id is decoded before the call. A URN without the prefix becomes an empty
            // relative path, and a malformed Base64 body throws a FormatException outside the
            // error wrapper.
            var items = WrapApiCallWithReturn(() => service.GetItemsByRelativePaths(driveId, new List<string> { relativePath }));

            // An empty result becomes a DesktopConnectorException with ResourceNotFound. If
            // several items match, only the first is used.
            if (items.Count() == 0)
            {
                string s = string.Format("The current path \"{0}\" doesn't exist.",
                            relativePath);
                throw new DesktopConnectorException(ReturnCode.ResourceNotFound, s);
            }

            return items.First();
        }

        /// <summary>
        /// Convert the URN IDs to Items. 
        /// </summary>
        /// <param name="Guid driveId">Identifier of the DriveID</param>
        /// <param name="IEnumerable<string> urnIds">List of item URN IDs that needs to be converted.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The itemIds parameter is null.</exception>
        /// <exception cref="ResourceNotFoundException">Given item was not found.</exception>
        /// <exception cref="NotSupportedException">Only files support locking, but given item is not a file.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>An IEnumerable of Item objects.</returns>
        public virtual IEnumerable<Item> UrnIdsToItems(Guid driveId, IEnumerable<string> urnIds)
        {
            if (urnIds.Count() == 0)
            {
                return new List<Item>();
            }

            //Decode the relative path from the URN ID
            List<string> relativePaths = urnIds.ToList().ConvertAll((ConvertIdToPath));

            // Every URN goes to the service in one batch. Ids without the prefix are still sent,
            // as empty paths.
            return WrapApiCallWithReturn(() => service.GetItemsByRelativePaths(driveId, relativePaths.ToList()));
        }


        /// <summary>
        /// Gets the Permanent IDs for the given item IDs.
        /// </summary>
        /// <param name="IEnumerable<ItemId> itemIds">List of item IDs.</param>
        /// <exception cref="NullReferenceException">The service object is not initialized.</exception>
        /// <exception cref="ArgumentNullException">The itemIds parameter is null.</exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>A dictionary with given item IDs as keys and their corresponding permanent IDs as values.</returns>
        public virtual IEnumerable<string> ItemIdsToPermanentIds(IEnumerable<ItemId> itemIds)
        {
            if (itemIds.Count() == 0)
            {
                return new List<string>();
            }

            var result = WrapApiCallWithReturn(() => service.GetPermanentIds(itemIds));
            // A failed lookup becomes an empty string instead of being dropped, so each output
            // stays in the same position as its input id.
            return (result.Select(s => s.Result == Result.Succeeded ? s.PermanentId : string.Empty));
        }

        /// <summary>
        /// Gets the Relative Path for the given item IDs.
        /// </summary>/// 
        /// <param name="IEnumeralble<ItemIds> itemIds">List of item IDs.</param>/// 
        /// <exception cref="System.NullReferenceException>The service object is not initialized.</exception>/// 
        /// <exception cref="System.ArgumentNullException>The itemIds parameter is null.</exception>/// 
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <returns>A dictionary with given item IDs as keys and their corresponding relative path as values.</returns>
        public virtual IEnumerable<string> ItemIdsToRelativePaths(IEnumerable<ItemId> itemIds)
        {
            if (itemIds.Count() == 0)
            {
                return new List<string>();
            }

            var permanentIds = ItemIdsToPermanentIds(itemIds);

            // The permanent ids are passed on as they are, empty strings from failed lookups
            // included. A failed entry again gives an empty path, keeping the output aligned with
            // itemIds.
            var result = WrapApiCallWithReturn(() => service.GetItemsByPermanentIds(permanentIds));
            return (result.Select(s => s.Result == Result.Succeeded ? s.Item.RelativePath : string.Empty));
        }

        /// <summary>
        /// Gets Item objects associated with given workspace paths.<returns>
        /// <param name="IEnumerable<string> fullPathToWorkspaceItems">The full path of the item on file system.</param>
        /// <exception cref="ArgumentNullException">One of the given parameters is invalid.</exception>
        /// <exception cref="ArgumentException">Workspace path cannot equal to drive root path.<exception>
        /// <exception cref="DesktopConnectorForcedUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorRequiresUpdateException">Desktop Connector requires update.</exception>
        /// <exception cref="DesktopConnectorApiRequiresUpdateException">Desktop Connector API requires update.</exception>
        /// <remarks>Items that are outside of workspace will have a corresponding result with NotInWorkspace.<remarks>
        /// <returns>A dictionary with given paths as keys and objects mapped to the paths.</returns>
        public virtual IEnumerable<WorkspacePathToItemResult> GetItemsByWorkspacePaths(IEnumerable<string> fullPathToWorkspaceItems)
        {
            return WrapApiCallWithReturn(() => service.GetItemsByWorkspacePaths(fullPathToWorkspaceItems));
        }


        /// <summary>
        /// Marks the items at the given workspace paths to be synced when they are next opened.
        /// </summary>
        /// <param name="IEnumerable<string> filenames">The full path of the item on file system.</param>
        public virtual bool SyncOnNextOpen(IEnumerable<string> filenames)
        {

            var items = WrapApiCallWithReturn(() => service.GetItemsByWorkspacePaths(filenames));

            // All or nothing: if any path fails to resolve, nothing is marked and false is
            // returned.
            if (items.Any(a => a.Result != Result.Succeeded || a.Item == null))
            {
                return false;
            }
            WrapApiCall(() => service.SyncOnNextOpen(items.Select(s => s.Item.Id)));

            return true;
        }

        /// <summary>
        /// Pauses the sync of the target item. This ensures that the target item won't be overriden by potential sync actions executed by the sync engine.
        /// In addition desktop connector executes a targeted sync scan of the item. The sync scan also checks the file / folder system information and e.g. resolves potential file conflicts.
        /// After the sync scan is completed, desktop connector sets the lock status of an item as specified in parameter shouldBeLocked.<br/>
        /// The actions mentioned are executed in the background asynchronously. I.e. invoking the method only enques the targeted sync and lock actions.
        /// After ten minutes the target item is removed from the paused items collection, if the client didn't explicitly resume syncing earlier.
        /// </summary>
        /// <param name="ItemId targetItem">The identifier (ID) of the item that will be paused/ tracked as being active.</param>
        /// <param name="Bool shouldBeLocked">The new lock status of the target item after the sync scan is completed.</param>
        public virtual void QueueSyncAndSetLockStatus(ItemId targetItem, bool shouldBeLocked)
        {
            // This only queues the work. The sync scan and the lock change run later in the
            // background, so the lock state is not yet changed when this returns.
            WrapApiCall(() => service.QueueSyncAndSetLockStatus(targetItem, shouldBeLocked));
        }

        /// <summary>
        /// Checks if the given file is within a single file application is running.
        /// Returns ReturnCode.success if so or throws the appropriate exception to give a hint why the action was not successful.
        /// </summary>
        /// <param name="String fullPathOfClosedItem">The full path of the file on file system.</param>
        public virtual void FileClosedWithinRunningProcess(string fullPathOfClosedFile)
        {
            // The client is told that the current process closed the file. Calling this from a
            // helper process would report the wrong process.
            int processId = Process.GetCurrentProcess().Id;
            WrapApiCall(() => service.FileClosedWithinRunningProcess(processId, fullPathOfClosedFile));
        }

        /// <summary>
        /// Locks a file in Desktop Connector and the Cloud
        /// </summary>
        /// <param name="ItemId itemId">The identifier (ID) of the item that will be paused/ tracked as being active.</param>
        public virtual bool LockFile(ItemId itemId)
        {
            var result = WrapApiCallWithReturn(() => service.LockFile(itemId));
            // Any lock result other than LockSucceeded counts as failure. The detailed reason is
            // dropped, unlike UnlockFile, which returns the whole response.
            return result.Result == LockResult.LockSucceeded;
        }

        /// <summary>
        /// Unlocks a file in Desktop Connector and/or the Cloud
        /// </summary>
        /// <param name="ItemId itemId">The identifier (ID) of the item that will be paused/ tracked as not being active.</param>
        public virtual LockResponse UnlockFile(ItemId itemId)
        {
            return WrapApiCallWithReturn(() => service.UnlockFile(itemId));
        }
        /// <summary>
        /// Gets a command for the given context, executes it and returns the command result. A command can be context sensitive. E.g. it can be triggered with an item as the context, workspace or workspace items - it depends on the command type and the context you provide.
        /// </summary>
        /// <param name="CommandContext commandContext">The type of context you request the commands for.</param>
        /// <param name="CommandId commandId">The type of Command you request to execute the command for.</param>
        /// <returns>An instance of CommandResult</returns>
        /// /// <remarks>Not all command exist for each context type.<remarks>
        public virtual bool ExecuteCommand(CommandContext commandContext, CommandId commandId)
        {
            var success = true;
            // Commands are matched by comparing the enum description with the command id, ignoring
            // case. When no command for the context matches, nothing runs and true is returned.
            var command = WrapApiCallWithReturn(() => service.GetCommands(commandContext)).FirstOrDefault((m => string.Equals(commandId.GetDescription(), m.Id, StringComparison.OrdinalIgnoreCase)));

            if (command != null)
            {
                var commandResult = WrapApiCallWithReturn(() => service.ExecuteCommand(command, commandContext));
                success = commandResult.IsSuccess;
            }

            return success;
        }

        /// <summary>
        /// Creates a folder with the given relative path.
        /// </summary>
        /// <param name="ItemId parentFolderId">The identifier (ID) of the parent folder</param>
        /// <param name="String relativePath">The releative path of the new folder.</param>
        /// <returns>An object of Item type which represents the folder that already exists or was created.</returns>
        public virtual FileItem GetOrCreateFolder(ItemId parentFolderId, string relativePath)
        {
            var item = WrapApiCallWithReturn(() => service.GetOrCreateFolder(parentFolderId, relativePath));
            var result = new FileItem(item);
            if (item == null)
            {
                return null;
            }
            return result;
        }

       /// <summary>
       /// Perform delete operation.
       /// </summary>
       /// <param name="itemId"></param>
       /// <returns></returns>
        public virtual bool DeleteItem(ItemId itemId)
        {
            // A batch call with a single item; success is the batch's IsSuccess flag.
            return WrapApiCallWithReturn(() => service.DeleteItems(new List<ItemId> { itemId })).IsSuccess;
        }

        /// <summary>
        /// Perform add operation.
        /// </summary>
        /// <param name="parentFolderId"></param>
        /// <param name="fullPathsOfFilesToAdd"></param>
        /// <returns></returns>
        public virtual bool AddFile(ItemId parentFolderId, string fullPathsOfFilesToAdd)
        {
            // The service takes a list of full paths, so the single path is wrapped in a list of
            // one.
            return WrapApiCallWithReturn(() => service.AddFiles(parentFolderId, (new List<string>() { fullPathsOfFilesToAdd }))).IsSuccess;
        }

        /// <summary>
        /// Perform targeted sync operation.
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public virtual bool SyncFiles(IEnumerable<ItemId> itemIds)
        {
            return WrapApiCallWithReturn(() => service.SyncFiles(itemIds)).IsSuccess;
        }



        /// <summary>
        /// Example: "dc-urn:YS9i" gives Base64 "YS9i", the bytes 0x61 0x2F 0x62, and so the path
        /// "a/b". An id without the prefix gives an empty string instead of throwing. A null id
        /// throws NullReferenceException.
        /// </summary>
        protected virtual string ConvertIdToPath(string id)
        {
            if (!id.StartsWith(ID_PREFIX))
            {
                return string.Empty;
            }

            return Encoding.UTF8.GetString(Convert.FromBase64String(id.Substring(ID_PREFIX.Length)));
        }
        #endregion
        #region Error handling

        /// <summary>
        /// Wraps API calls and prevents it from throwing exceptions on errors. The exceptions will be caught and a DesktopConnectorException will be thrown with a corresponding error code and a message. 
        /// </summary>
        /// <exception cref="DesktopConnectorException">Wrapper for API exceptions.</exception>
        protected static void WrapApiCall(Action function)
        {
            // The catch clauses go from the most specific exception to the most general.
            // ApiException and Exception come last, so the specific return codes above them are
            // reached first.
            try
            {
                function.Invoke();
            }
            catch (DesktopConnectorNotInstalledException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorNotInstalledError);
            }
            catch (DesktopConnectorNotRunningException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorNotRunningError);
            }
            catch (DesktopConnectorForcedUpdateException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorForcedUpdateError);
            }
            catch (DesktopConnectorRequiresUpdateException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorRequiresUpdateError);
            }
            catch (DesktopConnectorApiRequiresUpdateException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorApiRequiresUpdateError);
            }
            catch (ApiException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorApiError);
            }
            catch (Exception e)
            {
                // The inner exception is passed along here. The returning variant below keeps only
                // its message.
                throw new DesktopConnectorException(ReturnCode.InternalError, e);
            }
        }

        /// <summary>
        /// Wraps API calls and prevents it from throwing exceptions on errors. The exceptions will be caught and a DesktopConnectorException will be thrown with a corresponding error code and a message. 
        /// </summary>
        /// <exception cref="DesktopConnectorException">Wrapper for API exceptions.</exception>
        protected static T WrapApiCallWithReturn<T>(Func<T> function)
        {
            try
            {
                return function.Invoke();
            }
            catch (DesktopConnectorNotInstalledException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorNotInstalledError);
            }
            catch (DesktopConnectorNotRunningException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorNotRunningError);
            }
            catch (DesktopConnectorForcedUpdateException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorForcedUpdateError);
            }
            catch (DesktopConnectorRequiresUpdateException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorRequiresUpdateError);
            }
            catch (DesktopConnectorApiRequiresUpdateException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorApiRequiresUpdateError);
            }
            catch (ApiException)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorApiError);
            }
            catch (Exception e)
            {
                // Only the message survives, so the original exception type and stack trace are
                // not available to callers of the returning calls.
                throw new DesktopConnectorException(ReturnCode.InternalError, e.Message);
            }
        }
        #endregion
    }
}
