/*
 * Lets the runtime find missing assemblies by loading a same-named .dll from this assembly's
 * directory, after AddResolver hooks the handler into the current AppDomain.
 */
using System;
using System.IO;
using System.Reflection;

namespace c
{
    class LocalAssemblyReslover
    {
        static Assembly Myhandler(object sender, ResolveEventArgs e)
        {
            string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string str;
            int length = e.Name.IndexOf(",");
            if (length > 0) {
                str = e.Name.Substring(0, length);
            }
            else {
                str = e.Name;
            }
            string assemblyFile = Path.Combine(directoryName, str + ".dll");
            if (!File.Exists(assemblyFile)) {
                // Null tells the runtime this handler could not resolve the name.
                return null;
            }
            return Assembly.LoadFile(assemblyFile);
        }

        public static void AddResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += Myhandler;
        }
    }
}
