using System;
using System.IO;
using System.Reflection;

namespace AeccCollaborationUtils
{
    public class LocalAssemblyReslover
    {
        private static Assembly Myhandler(Object sender, ResolveEventArgs e)
        {
            //This handler is called only when the common language runtime tries to bind to the assembly and fails.
            string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string assmPath = e.Name;
            string localpath = "";
            int i;
            string str=",";
            i = assmPath.IndexOf(str);
            if (i > 0)
                localpath = e.Name.Substring(0,i);
            else
                localpath = e.Name;
            string filePath = Path.Combine(folderPath, localpath+".dll");
            if (!System.IO.File.Exists(filePath))
            {
                // Returning null lets other resolvers run, or lets the bind fail as usual.
                return null;
            }
            Assembly assembly = Assembly.LoadFile(filePath);
            return assembly;
        }
        public static void AddResolver()
        {
            // Call this before any code that needs the local libraries, since the handler only
            // runs on a failed bind.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Myhandler);
        }

        public static void RemoveResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Myhandler);
        }
    }
}
