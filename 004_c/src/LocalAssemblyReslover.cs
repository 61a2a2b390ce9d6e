/*
 * Loads a missing dependency from the folder holding this assembly when the runtime's own binding
 * fails. AddResolver hooks the handler into the current AppDomain's AssemblyResolve event, and
 * RemoveResolver unhooks it.
 */
using System;
using System.IO;
using System.Reflection;

namespace AeccCollaborationUtils
{
    public class LocalAssemblyReslover
    {
        private static Assembly OnAssemblyResolve(Object sender, ResolveEventArgs e)
        {
            //This handler is called only when the common language runtime tries to bind to the assembly and fails.
            string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string assemblyFullName = e.Name;
            string assemblyName = "";
            int i;
            i = assemblyFullName.IndexOf(",");
            if (i > 0)
                assemblyName = e.Name.Substring(0,i);
            else
                assemblyName = e.Name;
            string filePath = Path.Combine(folderPath, assemblyName+".dll");
            if (!System.IO.File.Exists(filePath))
            {
                // Null tells the runtime this handler found nothing.
                return null;
            }
            return Assembly.LoadFile(filePath);
        }
        public static void AddResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
        }

        public static void RemoveResolver()
        {
            // Removal matches because delegates to the same static method compare equal.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnAssemblyResolve);
        }
    }
}
