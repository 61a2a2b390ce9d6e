/*
 * Builds a temporary tree with a service home, a workspace and a cloud folder, writes a one-line
 * drives.txt and puts four files, each holding its own name, under the cloud's Hub/Project. After
 * pointing CLOUDDRIVE_HOME at that home, it calls the facade's static and instance methods on
 * paths inside the workspace mirror and prints each result next to what File and Directory see on
 * disk. A DocsDrive and a DesktopConnectorApiWrapper lock the drawing, and the facade then reports
 * on it. The run ends by releasing the facade's drive data and deleting the whole tree.
 */
using System;
using System.IO;
using ZalvoTix;
using Facade = AeccDCAPIWrapper.AeccDCAPIWrapper;

namespace Examples
{
    // Part 012: runs each job of the cloud-drive library through 012's C-style facade, as its native caller
    // does, against the cloud-drive stand-in set up here in a temporary folder (a drive "Docs" whose cloud
    // holds Hub/Project with a drawing, a note and the data-shortcut files).
    public static class Part012
    {
        public static void Run(string[] args)
        {
            // Guid format "N" gives 32 hex digits without hyphens, so each run gets its own
            // folder.
            var root = Path.Combine(Path.GetTempPath(), "part012-" + Guid.NewGuid().ToString("N"));
            string home = Path.Combine(root, "service"), workspace = Path.Combine(root, "workspace"), cloud = Path.Combine(root, "cloud");
            var project = Path.Combine(cloud, "Hub", "Project");
            Directory.CreateDirectory(home);
            Directory.CreateDirectory(workspace);
            Directory.CreateDirectory(Path.Combine(project, "_Shortcuts", "Surfaces"));
            // One record of four pipe-separated fields: the name "Docs" twice, then the workspace
            // and cloud paths.
            File.WriteAllText(Path.Combine(home, "drives.txt"), string.Join("|", "Docs", "Docs", workspace, cloud));
            foreach (var name in new[] { "Site.dwg", "Notes.txt", "ShortcutsFolders.xml", Path.Combine("_Shortcuts", "Surfaces", "Ground.xml") })
            {
                File.WriteAllText(Path.Combine(project, name), name);
                // Backdating by an hour makes any write later in the run newer than these cloud
                // copies.
                File.SetLastWriteTimeUtc(Path.Combine(project, name), DateTime.UtcNow.AddHours(-1));
            }
            // Set before any facade call below, for the whole process.
            Environment.SetEnvironmentVariable("CLOUDDRIVE_HOME", home);

            // The workspace path mirrors the cloud's Hub/Project layout; the files here are only
            // looked up through the facade, not created by this method.
            var local = Path.Combine(workspace, "Hub", "Project");
            var site = Path.Combine(local, "Site.dwg");
            Console.WriteLine("service online: " + Facade.C_IsOnline() + " (" + Facade.DCIsOnline() + ")");

            var dc = new Facade();
            Console.WriteLine("drive has a name: " + dc.C_HasDriveName());
            // Missing.dwg is written nowhere, in the cloud or locally.
            Console.WriteLine("Site.dwg exists: " + dc.C_IsItemExist(site) + "; Missing.dwg exists: " + dc.C_IsItemExist(Path.Combine(local, "Missing.dwg")));
            var sheets = Path.Combine(local, "Sheets", "Issued");
            Console.WriteLine("create folder Sheets/Issued: " + dc.C_CreateFolder(sheets) + "; exists: " + dc.C_IsItemExist(sheets)
                + "; in the cloud: " + Directory.Exists(Path.Combine(project, "Sheets", "Issued")));
            var notes = Path.Combine(local, "Notes.txt");
            Console.WriteLine("delete Notes.txt: " + dc.C_DeleteFile(notes) + "; exists: " + dc.C_IsItemExist(notes));

            Console.WriteLine("Site.dwg before download: dehydrated " + dc.C_IsDehydratedItem(site) + ", pinned " + dc.C_IsPinnedItem(site));
            Console.WriteLine("download Site.dwg: " + dc.C_DownloadFile(site) + "; on disk: " + File.Exists(site));
            Console.WriteLine("Site.dwg after download: dehydrated " + dc.C_IsDehydratedItem(site) + ", pinned " + dc.C_IsPinnedItem(site));

            var drive = new DocsDrive();
            Console.WriteLine("download shortcut files: " + Facade.DownloadFolderShortcutFiles(drive, drive.GetFileItemByPath(local))
                + "; ShortcutsFolders.xml " + File.Exists(Path.Combine(local, "ShortcutsFolders.xml"))
                + ", _Shortcuts/Surfaces/Ground.xml " + File.Exists(Path.Combine(local, "_Shortcuts", "Surfaces", "Ground.xml")));

            // The using block disposes the wrapper right after LockFile returns.
            using (var wrapper = new DesktopConnectorApiWrapper())
                wrapper.LockFile(drive.GetFileItemByPath(site).Id);
            // This appends to the local copy only; the cloud copy is read back after the facade
            // call to compare.
            File.AppendAllText(site, " edited");
            Console.WriteLine("Site.dwg locked and edited: lock " + drive.GetFileLockStatus(site).LockState + ", state " + drive.GetLocalState(site));
            dc.C_SetLocalStateFile(site);
            Console.WriteLine("Site.dwg closed by this process: lock " + drive.GetFileLockStatus(site).LockState + ", state " + drive.GetLocalState(site)
                + ", cloud copy: " + File.ReadAllText(Path.Combine(project, "Site.dwg")));

            var outside = Path.Combine(root, "elsewhere", "Site.dwg");
            // C_DownloadFile runs twice here, once for the printed name of the result and once for
            // its numeric value.
            Console.WriteLine("outside every drive: download " + dc.C_DownloadFile(outside) + " (" + (int)dc.C_DownloadFile(outside) + "), delete "
                + dc.C_DeleteFile(outside) + ", create folder " + dc.C_CreateFolder(Path.GetDirectoryName(outside)) + ", exists " + dc.C_IsItemExist(outside));
            // Release comes before Directory.Delete removes root and everything under it
            // recursively.
            dc.C_ReleaseDesDriveData();
            Directory.Delete(root, true);
        }
    }
}
