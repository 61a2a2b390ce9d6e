/*
 * Runs each facade job against a sync service configured by a one-line drives file in a fresh
 * temporary tree, then checks the workspace and cloud folders on disk. The constructor writes the
 * cloud copies, points the environment variable at the service folder, and only then builds the
 * facade and the drive. Tests call the facade's static and instance members with workspace paths
 * and use the drive to read local state, lock status and items. The environment variable is shared
 * by the whole process, so Dispose clears it before deleting the tree.
 */
using System;
using System.IO;
using AeccDCAPIWrapper;
using Xunit;
using ZalvoTix;
using Facade = AeccDCAPIWrapper.AeccDCAPIWrapper;

// Part 012 with 013 and 004: each job through 012's facade, against the cloud-drive stand-in set up in a
// temporary folder: a drive "Docs" whose cloud holds Hub/Project (a drawing, a note, the data-shortcut files
// and a folder Other), with an empty workspace.
public class Part012Tests : IDisposable
{
    /// <summary>
    /// Environment variable naming the service folder; pointing it at a folder that was never
    /// created makes every online check fail.
    /// </summary>
    private const string Home = "CLOUDDRIVE_HOME";
    private const DesktopConnectorErrorCode Success = DesktopConnectorErrorCode.eSuccess;
    private const DesktopConnectorErrorCode Failure = DesktopConnectorErrorCode.eGeneralFailure;
    /// <summary>
    /// The Guid suffix gives each test instance its own tree, so no test sees another's files.
    /// </summary>
    private readonly string root = Path.Combine(Path.GetTempPath(), "part012-" + Guid.NewGuid().ToString("N"));
    private readonly string site;
    private readonly Facade dc;
    private readonly DocsDrive drive;

    public Part012Tests()
    {
        Directory.CreateDirectory(Path.Combine(root, "service"));
        Directory.CreateDirectory(Path.Combine(root, "workspace"));
        Directory.CreateDirectory(Cloud("_Shortcuts", "Surfaces"));
        Directory.CreateDirectory(Cloud("Other"));
        // One pipe-separated line: two name fields (both Docs), then the workspace folder and the
        // cloud folder.
        File.WriteAllText(Path.Combine(root, "service", "drives.txt"),
            "Docs|Docs|" + Path.Combine(root, "workspace") + "|" + Path.Combine(root, "cloud"));
        // Each file holds its own file name as text (Site.dwg holds "Site.dwg"), so a download is
        // checked by reading the local copy.
        foreach (var name in new[] { "Site.dwg", "Notes.txt", "ShortcutsFolders.xml", Path.Combine("_Shortcuts", "Surfaces", "Ground.xml"), Path.Combine("Other", "Plan.dwg") })
        {
            File.WriteAllText(Cloud(name), Path.GetFileName(name));
            // Every cloud copy is dated an hour back, so its time differs from that of any file
            // written during the test.
            File.SetLastWriteTimeUtc(Cloud(name), DateTime.UtcNow.AddHours(-1));
        }
        Environment.SetEnvironmentVariable(Home, Path.Combine(root, "service"));
        // Path of the drawing in the workspace, where it does not exist until it is downloaded.
        site = Local("Site.dwg");
        dc = new Facade();
        drive = new DocsDrive();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(Home, null);
        Directory.Delete(root, true);
    }

    /// <summary>
    /// Cloud and Local map the same relative names under Hub/Project; Local() with no names gives
    /// the project folder itself.
    /// </summary>
    private string Cloud(params string[] names) => Path.Combine(Path.Combine(root, "cloud", "Hub", "Project"), Path.Combine(names));
    private string Local(params string[] names) => Path.Combine(Path.Combine(root, "workspace", "Hub", "Project"), Path.Combine(names));

    [Fact]
    public void IsTheServiceOnline()
    {
        Assert.True(Facade.C_IsOnline());
        Assert.Equal(Success, Facade.DCIsOnline());

        // "stopped" is never created, so the online checks, availability, download and existence
        // all report failure from here on.
        Environment.SetEnvironmentVariable(Home, Path.Combine(root, "stopped"));
        Assert.False(Facade.C_IsOnline());
        Assert.Equal(Failure, Facade.DCIsOnline());
        Assert.Equal(ReturnCode.DesktopConnectorNotRunningError, drive.GetAvailability());
        Assert.Equal(Failure, dc.C_DownloadFile(site));
        Assert.False(dc.C_IsItemExist(site));
    }

    [Fact]
    public void ItemExistsCreateFolderAndDelete()
    {
        // The drawing counts as existing before any download, because its cloud copy exists.
        Assert.True(dc.C_IsItemExist(site));
        Assert.False(dc.C_IsItemExist(Local("Missing.dwg")));

        // One call creates both nesting levels, and the folder appears in the cloud too.
        Assert.True(dc.C_CreateFolder(Local("Sheets", "Issued")));
        Assert.True(dc.C_IsItemExist(Local("Sheets", "Issued")));
        Assert.True(Directory.Exists(Cloud("Sheets", "Issued")));

        // Deleting through the workspace path also removes the cloud copy.
        Assert.Equal(Success, dc.C_DeleteFile(Local("Notes.txt")));
        Assert.False(dc.C_IsItemExist(Local("Notes.txt")));
        Assert.False(File.Exists(Cloud("Notes.txt")));
    }

    [Fact]
    public void DownloadFileAndShortcutFolder()
    {
        Assert.Equal(Success, dc.C_DownloadFile(site));
        Assert.Equal("Site.dwg", File.ReadAllText(site));

        // From the project folder only ShortcutsFolders.xml and the _Shortcuts subtree come down;
        // Notes.txt and Other stay in the cloud.
        Assert.Equal(Success, Facade.DownloadFolderShortcutFiles(drive, drive.GetFileItemByPath(Local())));
        Assert.True(File.Exists(Local("ShortcutsFolders.xml")));
        Assert.True(File.Exists(Local("_Shortcuts", "Surfaces", "Ground.xml")));
        Assert.False(File.Exists(Local("Notes.txt")));
        Assert.False(Directory.Exists(Local("Other")));

        // A folder without shortcut files downloads nothing.
        Assert.Equal(Success, Facade.DownloadFolderShortcutFiles(drive, drive.GetFileItemByPath(Local("Other"))));
        Assert.False(Directory.Exists(Local("Other")));
    }

    [Fact]
    public void LocalStateOfAnItem()
    {
        // Before download the item is not cached, dehydrated and unpinned; downloading turns each
        // of these around.
        Assert.Equal(LocalState.eNotCached, drive.GetLocalState(site));
        Assert.True(dc.C_IsDehydratedItem(site));
        Assert.False(dc.C_IsPinnedItem(site));

        dc.C_DownloadFile(site);
        Assert.Equal(LocalState.eCached, drive.GetLocalState(site));
        Assert.False(dc.C_IsDehydratedItem(site));
        Assert.True(dc.C_IsPinnedItem(site));

        // A file written only to the workspace is new, and a path held by neither side is not
        // applicable.
        File.WriteAllText(Local("New.dwg"), "new");
        Assert.Equal(LocalState.eNew, drive.GetLocalState(Local("New.dwg")));
        Assert.Equal(LocalState.eNotApplicable, drive.GetLocalState(Local("Missing.dwg")));
    }

    [Fact]
    public void FileClosedByThisProcessAndItsLockStatus()
    {
        dc.C_DownloadFile(site);
        // The lock is taken through a separate wrapper that is disposed at once; the status read
        // below shows that the lock outlasts it.
        using (var wrapper = new DesktopConnectorApiWrapper())
            Assert.True(wrapper.LockFile(drive.GetFileItemByPath(site).Id));
        // Editing the locked local copy moves its state to modified.
        File.AppendAllText(site, " edited");
        var status = drive.GetFileLockStatus(site);
        Assert.Equal(FileLockState.LockedByMe, status.LockState);
        Assert.Equal(Environment.UserName, status.LockOwner);
        Assert.Equal(LocalState.eModified, drive.GetLocalState(site));

        // Closing the file releases the lock, copies the edited text to the cloud and returns the
        // state to cached.
        dc.C_SetLocalStateFile(site);
        Assert.Equal(FileLockState.NotLocked, drive.GetFileLockStatus(site).LockState);
        Assert.Equal(LocalState.eCached, drive.GetLocalState(site));
        Assert.Equal("Site.dwg edited", File.ReadAllText(Cloud("Site.dwg")));
        // An item that exists nowhere has no lock status at all, only null.
        Assert.Null(drive.GetFileLockStatus(Local("Missing.dwg")));
    }

    [Fact]
    public void PathOutsideEveryDriveComesBackAsItsErrorCode()
    {
        // Under the test root but outside the drive's workspace, so every job fails or reports
        // false.
        var outside = Path.Combine(root, "elsewhere", "Site.dwg");
        Assert.Equal(Failure, dc.C_DownloadFile(outside));
        Assert.Equal(Failure, dc.C_DeleteFile(outside));
        Assert.False(dc.C_CreateFolder(Path.GetDirectoryName(outside)));
        // Beside the workspace, under a name that begins with its folder's: the walk up ends at the root.
        Assert.False(dc.C_CreateFolder(Path.Combine(root, "workspace_old", "Sheets")));
        Assert.False(dc.C_IsItemExist(outside));
    }

    [Fact]
    public void PlainFailureIsNotSuccess()
    {
        // The facade maps the drive's ReturnCode values onto the error codes it returns.
        Assert.Equal(Failure, Facade.ConvertErrorCode(ReturnCode.Failed));
        Assert.Equal(Success, Facade.ConvertErrorCode(ReturnCode.Success));
    }
}
