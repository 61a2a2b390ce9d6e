using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Pipes
{
    /// <summary>
    /// This class is responsible to find a lib for teh current root
    /// </summary>
    class Locator
    {
        private string _path;
        /// <summary>
        /// Constructor
        /// </summary>
        public Locator()
        {

        }
        /// <summary>
        /// This method is responsible to set the current root
        /// </summary>
        /// <param name="path">Path for the root</param>
        public void InstallLocator(string path)
        {
            // Each call adds another handler, so call it once with the folder holding the
            // dependency DLLs.
            _path = path;
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
        }
        /// <summary>
        /// This method is responsible to find the assemnly path
        /// </summary>
        /// <param name="sender">Class to call the method</param>
        /// <param name="args">Object for the lib</param>
        /// <returns></returns>
        private Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {


            // A full name looks like "Name, Version=..., Culture=...". Only the part before the
            // first comma is used, so any DLL of that name in the folder is loaded whatever its
            // version. A name with no comma is not handled here.
            int indexComa = args.Name.IndexOf(",");
            if (indexComa > -1)
            {
                try
                {
                    string assemblyName = args.Name.Substring(0, indexComa);
                    string fullAssemblyName = System.String.Empty;
                    fullAssemblyName = _path + "\\" + assemblyName + ".dll";
                    if (System.IO.File.Exists(fullAssemblyName))
                        return System.Reflection.Assembly.LoadFrom(fullAssemblyName);
                }
                catch (System.Exception ex) { Debug.WriteLine(ex.Message); }
            }
            // Returning null lets the runtime go on and report the load failure as usual.
            return null;
        }

    }
}
