// Stands in for the survey host's support-file search (Trimble.DiskIO): the host looks for
// support files such as hatch patterns in the folders it was given.
using System.Collections.Generic;
using System.IO;

namespace Trimble.DiskIO
{
    public static class SearchPath
    {
        private static readonly List<string> s_Folders = new List<string>();

        /// <summary>The folders searched, in order. The host program puts the imported file's folder and its own here.</summary>
        public static List<string> Folders
        {
            get { return s_Folders; }
        }

        /// <summary>The full path of the first file of that name in the folders, or null.</summary>
        public static string FindFile(string fileName)
        {
            foreach (string folder in s_Folders)
            {
                string path = Path.Combine(folder, fileName);
                if (File.Exists(path))
                    return path;
            }
            return null;
        }
    }
}
