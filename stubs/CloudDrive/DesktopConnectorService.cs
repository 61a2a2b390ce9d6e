// Stand-in for the cloud-drive service's local API (Autodesk.DesktopConnector.API.DesktopConnectorService),
// with the calls that part 013 makes, backed by local folders. The service's own folder is named by the
// environment variable CLOUDDRIVE_HOME: unset, the service is not installed; set to a missing folder, it is
// not running. That folder holds:
//   drives.txt  one drive a line: Name|DriveType|WorkspaceFolder|CloudFolder
//               (the workspace folder is the local copy, the cloud folder stands for the cloud)
//   locks.txt   the service's locks, one a line: DriveId|RelativePath|Owner|UtcTicks
// An item exists when either folder holds it and is on the server when the cloud folder does. Its
// "LocalState" compares the two copies; "ForgeHubId" and "ForgeProjectId" are the names of the first two
// folders of its path, "CloudLastModifiedAt" the time of its cloud copy. The Download command copies the
// cloud copy into the workspace; Synchronize copies the newer copy over the older, each way.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Autodesk.DesktopConnector.API
{
    public class DesktopConnectorService : IDisposable
    {
        private static readonly string[] PropertyNames = { "LocalState", "ForgeHubId", "ForgeProjectId", "CloudLastModifiedAt" };

        public void Dispose()
        {
        }

        private static string Home()
        {
            var home = Environment.GetEnvironmentVariable("CLOUDDRIVE_HOME");
            if (string.IsNullOrEmpty(home))
                throw new DesktopConnectorNotInstalledException();
            if (!Directory.Exists(home))
                throw new DesktopConnectorNotRunningException();
            return home;
        }

        private static List<Drive> ReadDrives()
        {
            var file = Path.Combine(Home(), "drives.txt");
            if (!File.Exists(file))
                return new List<Drive>();
            return File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split('|'))
                       .Select(f => new Drive(f[0], f[1], f[2], f[3])).ToList();
        }

        private static Drive DriveOf(Guid driveId)
        {
            var drive = ReadDrives().FirstOrDefault(d => d.Id == driveId);
            if (drive == null)
                throw new ApiException("Drive " + driveId + " not found.");
            return drive;
        }

        private static Item Find(ItemId id)
        {
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            var item = DriveOf(id.DriveId).ItemAt(id.RelativePath);
            if (item == null)
                throw new ApiException("Item \"" + id.RelativePath + "\" not found.");
            return item;
        }

        private static string Child(string relativePath, string name) => relativePath.Length == 0 ? name : relativePath + "/" + name;

        public static IDictionary<string, bool> AreFilesInWorkspace(IEnumerable<string> filePaths)
        {
            var drives = ReadDrives();
            return filePaths.ToDictionary(p => p, p => drives.Any(d => d.RelativePathOf(p) != null));
        }

        public void Discover()
        {
            Home();
        }

        public IEnumerable<Drive> GetDrives() => ReadDrives();

        public IEnumerable<PropertyDefinition> GetPropertyDefinitions(Guid driveId)
        {
            DriveOf(driveId);
            return PropertyNames.Select(n => new PropertyDefinition { Name = n }).ToList();
        }

        public IEnumerable<Item> GetFolderContents(ItemId parentFolderId)
        {
            var folder = Find(parentFolderId);
            if (!folder.IsFolder)
                throw new ApiException("Item \"" + folder.RelativePath + "\" is not a folder.");
            var drive = DriveOf(parentFolderId.DriveId);
            var names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var dir in new[] { drive.LocalPath(folder.RelativePath), drive.CloudPath(folder.RelativePath) })
            {
                if (Directory.Exists(dir))
                    names.UnionWith(Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
            }
            return names.Select(n => drive.ItemAt(Child(folder.RelativePath, n))).ToList();
        }

        public IEnumerable<Item> GetChildFolders(ItemId parentFolderId) => GetFolderContents(parentFolderId).Where(i => i.IsFolder).ToList();

        public IEnumerable<Item> GetItemsByRelativePaths(Guid driveId, List<string> relativePaths)
        {
            var drive = DriveOf(driveId);
            return relativePaths.Select(drive.ItemAt).Where(i => i != null).ToList();
        }

        public IEnumerable<PermanentIdResult> GetPermanentIds(IEnumerable<ItemId> itemIds)
        {
            return itemIds.Select(id => DriveOf(id.DriveId).ItemAt(id.RelativePath) == null
                ? new PermanentIdResult { Result = Result.NotFound }
                : new PermanentIdResult { Result = Result.Succeeded, PermanentId = id.DriveId + "|" + id.RelativePath }).ToList();
        }

        public IEnumerable<PermanentIdToItemResult> GetItemsByPermanentIds(IEnumerable<string> permanentIds)
        {
            var drives = ReadDrives();
            return permanentIds.Select(p =>
            {
                var parts = (p ?? string.Empty).Split(new[] { '|' }, 2);
                var drive = parts.Length == 2 ? drives.FirstOrDefault(d => d.Id.ToString() == parts[0]) : null;
                var item = drive?.ItemAt(parts[1]);
                return new PermanentIdToItemResult { Result = item == null ? Result.NotFound : Result.Succeeded, Item = item };
            }).ToList();
        }

        public IEnumerable<WorkspacePathToItemResult> GetItemsByWorkspacePaths(IEnumerable<string> fullPathToWorkspaceItems)
        {
            var drives = ReadDrives();
            var results = new List<WorkspacePathToItemResult>();
            foreach (var path in fullPathToWorkspaceItems)
            {
                if (path == null)
                    throw new ArgumentNullException(nameof(fullPathToWorkspaceItems));
                var drive = drives.FirstOrDefault(d => d.RelativePathOf(path) != null);
                if (drive == null)
                {
                    results.Add(new WorkspacePathToItemResult { Result = Result.NotInWorkspace });
                    continue;
                }
                var relativePath = drive.RelativePathOf(path);
                if (relativePath.Length == 0)
                    throw new ArgumentException("Workspace path cannot equal to drive root path.");
                var item = drive.ItemAt(relativePath);
                results.Add(new WorkspacePathToItemResult { Result = item == null ? Result.NotFound : Result.Succeeded, Item = item });
            }
            return results;
        }

        public PropertyValuesResult GetProperties(IEnumerable<ItemId> itemIds, IEnumerable<string> propertyDefinitionIds)
        {
            var values = new List<PropertyValue>();
            foreach (var id in itemIds)
            {
                var item = Find(id);
                var drive = DriveOf(id.DriveId);
                foreach (var name in propertyDefinitionIds)
                {
                    var value = PropertyOf(drive, item, name);
                    if (value != null)
                        values.Add(new PropertyValue { RelativePath = item.RelativePath, Value = value });
                }
            }
            return new PropertyValuesResult { Values = values };
        }

        private static object PropertyOf(Drive drive, Item item, string name)
        {
            var folders = item.RelativePath.Split('/');
            string local = drive.LocalPath(item.RelativePath), cloud = drive.CloudPath(item.RelativePath);
            switch (name)
            {
            case "LocalState":
                return LocalStateOf(local, cloud);
            case "ForgeHubId":
                return item.IsFolder || folders.Length > 1 ? folders[0] : null;
            case "ForgeProjectId":
                return folders.Length > (item.IsFolder ? 1 : 2) ? folders[1] : null;
            case "CloudLastModifiedAt":
                return item.IsOnServer ? (object)File.GetLastWriteTime(cloud) : null;
            }
            return null;
        }

        private static string LocalStateOf(string local, string cloud)
        {
            if (Directory.Exists(local) || Directory.Exists(cloud))
                return !Directory.Exists(local) ? "Not cached" : Directory.Exists(cloud) ? "Cached" : "New";
            if (!File.Exists(local))
                return "Not cached";
            if (!File.Exists(cloud))
                return "New";
            // Compared in whole milliseconds, since a copied file's time may keep less precision.
            var localTime = File.GetLastWriteTimeUtc(local).Ticks / TimeSpan.TicksPerMillisecond;
            var cloudTime = File.GetLastWriteTimeUtc(cloud).Ticks / TimeSpan.TicksPerMillisecond;
            return localTime == cloudTime ? "Cached" : localTime > cloudTime ? "Modified" : "Stale";
        }

        public IEnumerable<Command> GetCommands(CommandContext commandContext)
        {
            Find(commandContext.ParentFolderId);
            return new[] { new Command { Id = "Download" }, new Command { Id = "Synchronize" } };
        }

        public CommandResult ExecuteCommand(Command command, CommandContext commandContext)
        {
            bool success = true;
            foreach (var id in commandContext.ItemIds)
            {
                var drive = DriveOf(id.DriveId);
                if (command.Id == "Download")
                    success &= Copy(drive.CloudPath(id.RelativePath), drive.LocalPath(id.RelativePath));
                else
                    success &= Synchronize(drive, id.RelativePath);
            }
            return new CommandResult { IsSuccess = success };
        }

        /// <summary>Copies a file or a folder tree, keeping each file's time; false when the source is missing.</summary>
        private static bool Copy(string from, string to)
        {
            if (Directory.Exists(from))
            {
                Directory.CreateDirectory(to);
                return Directory.GetFileSystemEntries(from).All(e => Copy(e, Path.Combine(to, Path.GetFileName(e))));
            }
            if (!File.Exists(from))
                return false;
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(from, to, true);
            File.SetLastWriteTimeUtc(to, File.GetLastWriteTimeUtc(from));
            return true;
        }

        private static bool Synchronize(Drive drive, string relativePath)
        {
            string local = drive.LocalPath(relativePath), cloud = drive.CloudPath(relativePath);
            if (Directory.Exists(local) || Directory.Exists(cloud))
            {
                Directory.CreateDirectory(local);
                Directory.CreateDirectory(cloud);
                var names = Directory.GetFileSystemEntries(local).Concat(Directory.GetFileSystemEntries(cloud))
                                     .Select(Path.GetFileName).Distinct().ToList();
                return names.All(n => Synchronize(drive, Child(relativePath, n)));
            }
            switch (LocalStateOf(local, cloud))
            {
            case "New":
            case "Modified":
                return Copy(local, cloud);
            case "Not cached":
            case "Stale":
                return Copy(cloud, local);
            }
            return true;
        }

        public Item GetOrCreateFolder(ItemId parentFolderId, string relativePath)
        {
            var parent = Find(parentFolderId);
            var drive = DriveOf(parentFolderId.DriveId);
            var path = Child(parent.RelativePath, relativePath);
            Directory.CreateDirectory(drive.LocalPath(path));
            Directory.CreateDirectory(drive.CloudPath(path));
            return drive.ItemAt(path);
        }

        public OperationResult DeleteItems(List<ItemId> itemIds)
        {
            bool success = true;
            foreach (var id in itemIds)
            {
                var drive = DriveOf(id.DriveId);
                if (id.RelativePath.Length == 0 || drive.ItemAt(id.RelativePath) == null)
                {
                    success = false;
                    continue;
                }
                foreach (var path in new[] { drive.LocalPath(id.RelativePath), drive.CloudPath(id.RelativePath) })
                {
                    if (Directory.Exists(path))
                        Directory.Delete(path, true);
                    else if (File.Exists(path))
                        File.Delete(path);
                }
            }
            return new OperationResult { IsSuccess = success };
        }

        public OperationResult AddFiles(ItemId parentFolderId, List<string> fullPathsOfFilesToAdd)
        {
            var parent = Find(parentFolderId);
            var drive = DriveOf(parentFolderId.DriveId);
            bool success = true;
            foreach (var file in fullPathsOfFilesToAdd)
            {
                var path = Child(parent.RelativePath, Path.GetFileName(file));
                var local = drive.LocalPath(path);
                if (!string.Equals(Path.GetFullPath(file), local, StringComparison.OrdinalIgnoreCase))
                    success &= Copy(file, local);
                success &= Copy(local, drive.CloudPath(path));
            }
            return new OperationResult { IsSuccess = success };
        }

        public OperationResult SyncFiles(IEnumerable<ItemId> itemIds)
        {
            bool success = true;
            foreach (var id in itemIds)
            {
                Find(id);
                success &= Synchronize(DriveOf(id.DriveId), id.RelativePath);
            }
            return new OperationResult { IsSuccess = success };
        }

        /// <summary>The stand-in has no open event of its own, so the items are synchronized at once.</summary>
        public void SyncOnNextOpen(IEnumerable<ItemId> itemIds)
        {
            SyncFiles(itemIds);
        }

        public void QueueSyncAndSetLockStatus(ItemId targetItem, bool shouldBeLocked)
        {
            SyncFiles(new[] { targetItem });
            if (shouldBeLocked)
                LockFile(targetItem);
            else
                UnlockFile(targetItem);
        }

        /// <summary>The process must be running and the file in a workspace: the file is synchronized and
        /// the process's user's lock on it released.</summary>
        public void FileClosedWithinRunningProcess(int processId, string fullPathOfClosedFile)
        {
            Process.GetProcessById(processId);
            var result = GetItemsByWorkspacePaths(new[] { fullPathOfClosedFile }).First();
            if (result.Result != Result.Succeeded)
                throw new ArgumentException("\"" + fullPathOfClosedFile + "\" is not an item of a workspace.");
            SyncFiles(new[] { result.Item.Id });
            if (LockOf(result.Item.Id)?.Owner == Environment.UserName)
                UnlockFile(result.Item.Id);
        }

        #region Locks
        private class Lock
        {
            public string DriveId, RelativePath, Owner;
            public DateTime Time;
        }

        private static string LocksFile() => Path.Combine(Home(), "locks.txt");

        private static List<Lock> ReadLocks()
        {
            if (!File.Exists(LocksFile()))
                return new List<Lock>();
            return File.ReadAllLines(LocksFile()).Where(l => l.Trim().Length > 0).Select(l => l.Split('|'))
                       .Select(f => new Lock { DriveId = f[0], RelativePath = f[1], Owner = f[2], Time = new DateTime(long.Parse(f[3]), DateTimeKind.Utc) })
                       .ToList();
        }

        private static void WriteLocks(IEnumerable<Lock> locks)
        {
            File.WriteAllLines(LocksFile(), locks.Select(l => string.Join("|", l.DriveId, l.RelativePath, l.Owner, l.Time.Ticks)));
        }

        private static bool Matches(Lock l, ItemId id) =>
            l.DriveId == id.DriveId.ToString() && string.Equals(l.RelativePath, id.RelativePath, StringComparison.OrdinalIgnoreCase);

        private static Lock LockOf(ItemId id) => ReadLocks().FirstOrDefault(l => Matches(l, id));

        private static Item FindFile(ItemId id)
        {
            var item = Find(id);
            if (item.IsFolder)
                throw new NotSupportedException("Only files can be locked.");
            return item;
        }

        public LockStatusResult GetLockStatus(IEnumerable<ItemId> itemIds)
        {
            var status = new List<LockStatus>();
            foreach (var id in itemIds)
            {
                var item = FindFile(id);
                var l = LockOf(id);
                var state = l == null ? LockState.NotLocked : l.Owner == Environment.UserName ? LockState.LockedByMe : LockState.LockedByOther;
                status.Add(new LockStatus
                {
                    State = state,
                    LockOwner = l?.Owner,
                    LockTime = l == null ? default(DateTime) : l.Time.ToLocalTime(),
                    CanLock = item.IsOnServer && state != LockState.LockedByOther ? FeatureAvailability.Available : FeatureAvailability.NotAvailable
                });
            }
            return new LockStatusResult { Status = status };
        }

        public LockResponse LockFile(ItemId itemId)
        {
            FindFile(itemId);
            var l = LockOf(itemId);
            if (l != null && l.Owner != Environment.UserName)
                return new LockResponse { Result = LockResult.LockedByOther };
            if (l == null)
                WriteLocks(ReadLocks().Concat(new[] { new Lock { DriveId = itemId.DriveId.ToString(), RelativePath = itemId.RelativePath, Owner = Environment.UserName, Time = DateTime.UtcNow } }));
            return new LockResponse { Result = LockResult.LockSucceeded };
        }

        public LockResponse UnlockFile(ItemId itemId)
        {
            FindFile(itemId);
            var l = LockOf(itemId);
            if (l == null)
                return new LockResponse { Result = LockResult.NotLocked };
            if (l.Owner != Environment.UserName)
                return new LockResponse { Result = LockResult.LockedByOther };
            WriteLocks(ReadLocks().Where(x => !Matches(x, itemId)));
            return new LockResponse { Result = LockResult.UnlockSucceeded };
        }
        #endregion
    }
}
