// Stand-in for the cloud-drive service's drive and item types (Autodesk.DesktopConnector.API): a drive is a
// workspace folder (the local copy) and a folder standing for the cloud; an item is named by its path
// relative to the workspace root, with "/" between the names.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Autodesk.DesktopConnector.API
{
    public class Drive
    {
        internal Drive(string name, string driveType, string workspaceLocation, string cloudLocation)
        {
            Name = name;
            DriveType = driveType;
            WorkspaceLocation = Path.GetFullPath(workspaceLocation).TrimEnd(Path.DirectorySeparatorChar);
            CloudLocation = Path.GetFullPath(cloudLocation).TrimEnd(Path.DirectorySeparatorChar);
            using (var md5 = MD5.Create())
            {
                Id = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            }
        }

        public Guid Id { get; }
        public string Name { get; }
        public string DriveType { get; }
        public string WorkspaceLocation { get; }
        internal string CloudLocation { get; }

        internal string LocalPath(string relativePath) => Combine(WorkspaceLocation, relativePath);
        internal string CloudPath(string relativePath) => Combine(CloudLocation, relativePath);

        private static string Combine(string root, string relativePath) =>
            relativePath.Length == 0 ? root : Path.Combine(root, relativePath.Replace('/', Path.DirectorySeparatorChar));

        /// <summary>The path relative to the workspace root, or null for a path outside it.</summary>
        internal string RelativePathOf(string fullPath)
        {
            var path = Path.GetFullPath(fullPath).TrimEnd(Path.DirectorySeparatorChar);
            if (string.Equals(path, WorkspaceLocation, StringComparison.OrdinalIgnoreCase))
                return string.Empty;
            if (!path.StartsWith(WorkspaceLocation + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                return null;
            return path.Substring(WorkspaceLocation.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>The item at the relative path, or null when neither folder holds it.</summary>
        internal Item ItemAt(string relativePath)
        {
            string local = LocalPath(relativePath), cloud = CloudPath(relativePath);
            bool isFolder = Directory.Exists(local) || Directory.Exists(cloud);
            bool inCloud = File.Exists(cloud) || Directory.Exists(cloud);
            bool inWorkspace = File.Exists(local) || Directory.Exists(local);
            if (!inCloud && !inWorkspace)
                return null;
            return new Item
            {
                Id = new ItemId(Id, relativePath),
                Name = relativePath.Length == 0 ? Name : relativePath.Split('/').Last(),
                IsFolder = isFolder,
                IsOnServer = inCloud,
                RelativePath = relativePath,
                WorkspacePath = local,
                LastModifiedDate = inWorkspace ? File.GetLastWriteTime(local) : File.GetLastWriteTime(cloud)
            };
        }
    }

    public class Item
    {
        public ItemId Id { get; internal set; }
        public string Name { get; internal set; }
        public bool IsFolder { get; internal set; }
        public bool IsOnServer { get; internal set; }
        public string RelativePath { get; internal set; }
        public string WorkspacePath { get; internal set; }
        public DateTime LastModifiedDate { get; internal set; }
    }

    public class ItemId
    {
        internal ItemId(Guid driveId, string relativePath)
        {
            DriveId = driveId;
            RelativePath = relativePath;
        }

        internal Guid DriveId { get; }
        internal string RelativePath { get; }

        /// <summary>"dc-urn:" and the Base64 of the UTF-8 relative path.</summary>
        public override string ToString() => "dc-urn:" + Convert.ToBase64String(Encoding.UTF8.GetBytes(RelativePath));
    }
}
