/*
 * Supplies the host services that the standalone AutoCAD database runtime needs inside this
 * importer. Initialize first writes module registrations into the local machine registry from
 * RegistryDBX.config next to the assembly. It then hands the single HostApp instance to the
 * runtime and hooks the dynamic-linker events. The runtime calls FindFile to locate fonts, shapes,
 * patterns, modules and referenced drawings, and reads RegistryProductRootKey, the same key path
 * the registration writes under. preloadModules loads the modules listed in PreloadDBX.config
 * through the dynamic linker.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

using Microsoft.Win32;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Exception = System.Exception;
using Registry = Microsoft.Win32.Registry;
using RegistryKey = Microsoft.Win32.RegistryKey;

namespace Autodesk.Aecc.Trimble.Import
{
    class HostApp : HostApplicationServices
    {
        /// <summary>
        /// Win32 SearchPath returns 0 when the file is not found. Otherwise it returns the length
        /// of the found path, which is written into lpBuffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SearchPath")]
        private static extern int SearchPath(string lpPath, string lpFileName, string lpExtension, int
            nBufferLength, StringBuilder lpBuffer, out IntPtr lpFilePart);

        /// <summary>
        /// Single instance, created when the type is loaded and registered with the runtime in
        /// Initialize.
        /// </summary>
        private static HostApp m_TheInstance = new HostApp();
        private static object mSyncRoot = new object();

        /// <summary>
        /// Root registry key. It is used both as the key written under HKEY_LOCAL_MACHINE and as
        /// the product root reported to the runtime.
        /// </summary>
        private static string mPathObjectDBX = "SOFTWARE\\Autodesk\\TBCI\\R18.0";

        public static void Initialize()
        {
            // Registration runs first, so the registry entries already exist when
            // RuntimeSystem.Initialize runs.
            initRegistry();
            // Initialize the CLR->ObjectDBX back-pointer and set the custom
            // HostApplicationServices implementation
            RuntimeSystem.Initialize(m_TheInstance, 1033);

            // Setup the dynamic loader event handlers
            SystemObjects.DynamicLinker.ModuleLoadAborted +=
            new ModuleLoadAbortedEventHandler(callback_ModuleLoadAborted);
            SystemObjects.DynamicLinker.ModuleLoaded +=
                new ModuleLoadedEventHandler(callback_ModuleLoaded);
        }

        /// <summary>
        /// Does nothing when the config file is missing or the product key already exists, so
        /// registration happens once per machine. Any failure, such as denied registry access or
        /// malformed XML, is shown in an error box and not rethrown.
        /// </summary>
        static void initRegistry()
        {
            DirectoryInfo parentDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            string appDir = parentDir.FullName;
            string regConfig = Path.Combine(appDir, "RegistryDBX.config");
            if (!File.Exists(regConfig))
                return;

            RegistryKey localKey = Registry.LocalMachine;

            try
            {
                RegistryKey applicationKey;
                using (FileStream fs = new FileStream(regConfig, FileMode.Open))
                {
                    RegistryKey productKey = localKey.OpenSubKey(mPathObjectDBX, true);
                    // If our products are found in the registry, no need for registering them again.
                    if (productKey != null)
                    {
                        productKey.Close();
                        return;
                    }

                    Dictionary<string, RegistryValueKind> dictTypes = new Dictionary<string, RegistryValueKind>();
                    dictTypes.Add("REG_SZ", RegistryValueKind.String);
                    dictTypes.Add("REG_BINARY", RegistryValueKind.Binary);
                    dictTypes.Add("REG_DWORD", RegistryValueKind.DWord);
                    dictTypes.Add("REG_MULTI_SZ", RegistryValueKind.MultiString);
                    dictTypes.Add("REG_EXPAND_SZ", RegistryValueKind.ExpandString);

                    // Expected layout: a Modules root holding Module elements that carry a KeyName
                    // attribute, each holding Value elements. Whitespace nodes are dropped so they
                    // do not interrupt element navigation.
                    XmlTextReader regXML = new XmlTextReader(fs);
                    regXML.XmlResolver = null;
                    regXML.WhitespaceHandling = WhitespaceHandling.None;
                    regXML.MoveToContent();

                    if (!regXML.Name.Equals("Modules"))
                        throw (new Exception("Error reading Modules in Registry.config"));

                    // CreateSubKey opens the Applications subkey if it already exists. Each module
                    // becomes a subkey of it.
                    applicationKey = localKey.CreateSubKey(mPathObjectDBX + "\\Applications");

                    moveToNextElement(regXML);
                    // createRegistryValues leaves the reader on the node after the module's last
                    // Value. This test then either sees the next Module or ends the loop.
                    while (regXML.Name.Equals("Module"))
                    {
                        string sModuleKeyName = regXML.GetAttribute("KeyName");

                        createRegistryValues(regXML, applicationKey, sModuleKeyName, dictTypes);
                    }
                }

                applicationKey.Close();
            } //try
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Autodesk Construction Engineering", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                localKey.Close();
            }
        }

        /// <summary>
        /// Writes the Value elements that follow a Module into a subkey named by KeyName. A Module
        /// with no Value element throws, which ends the whole registration.
        /// </summary>
        static void createRegistryValues(XmlTextReader xmlIn, RegistryKey rkApplications, string modKeyName, Dictionary<string, RegistryValueKind> dictTypes)
        {
            moveToNextElement(xmlIn);
            if (!xmlIn.Name.Equals("Value"))
                throw (new Exception("Error reading Value in Registry.config"));

            RegistryKey moduleKey = rkApplications.CreateSubKey(modKeyName);

            while (xmlIn.Name.Equals("Value"))
            {
                // Moving to the first attribute makes Name return that attribute's name, which
                // becomes the registry value name. The first attribute's text is the data and the
                // second attribute's text is the type.
                xmlIn.MoveToNextAttribute();
                string sValueName = xmlIn.Name;
                string sValueData = xmlIn.GetAttribute(0);
                string sValueType = xmlIn.GetAttribute(1);

                // A type string outside the five entries in dictTypes throws KeyNotFoundException,
                // which initRegistry catches and shows.
                RegistryValueKind valueType = dictTypes[sValueType];
                if (valueType == RegistryValueKind.DWord)
                {
                    // DWORD data is parsed as hexadecimal, so the text 1A is stored as 26.
                    uint dwordValue = Convert.ToUInt32(sValueData, 16);
                    moduleKey.SetValue(sValueName, dwordValue, valueType);
                }
                else
                {
                    moduleKey.SetValue(sValueName, sValueData, valueType);
                }

                moveToNextElement(xmlIn);
            }

            moduleKey.Close();
        }

        /// <summary>
        /// Advances one node, skipping any end tags, and returns false at the end of input.
        /// Afterwards the reader sits on the next node that is not an end tag, and callers test its
        /// Name.
        /// </summary>
        static bool moveToNextElement(XmlTextReader xmlIn)
        {
            if (!xmlIn.Read())
                return false;

            while (xmlIn.NodeType == XmlNodeType.EndElement)
            {
                if (!xmlIn.Read())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Loads each module named in PreloadDBX.config through the dynamic linker, in file order.
        /// A missing file means nothing is loaded, and errors are shown in a message box.
        /// </summary>
        static void preloadModules()
        {
            DirectoryInfo parentDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            string appDir = parentDir.FullName;
            string preloadConfig = Path.Combine(appDir, "PreloadDBX.config");
            if (!File.Exists(preloadConfig))
                return;
            try
            {
                using (FileStream fs = new FileStream(preloadConfig, FileMode.Open))
                {
                    XmlTextReader preloadXML = new XmlTextReader(fs);
                    preloadXML.XmlResolver = null;

                    preloadXML.WhitespaceHandling = WhitespaceHandling.None;
                    preloadXML.MoveToContent();

                    if (!preloadXML.Name.Equals("Modules"))
                        throw (new Exception("Error reading Modules in PreloadDBX.config"));

                    moveToNextElement(preloadXML);

                    while (preloadXML.Name.Equals("Module"))
                    {
                        string sModuleName = preloadXML.GetAttribute("Name");
                        SystemObjects.DynamicLinker.LoadModule(sModuleName, false, false);

                        moveToNextElement(preloadXML);
                    }
                }
            } //try
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Autodesk Construction Engineering", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region DynamicLinker Support Functions and Callbacks
        private static void callback_ModuleLoadAborted(object sender, DynamicLinkerEventArgs eAborted)
        {

        }

        private static void callback_ModuleLoaded(object sender, DynamicLinkerEventArgs eLoaded)
        {

        }

        #endregion

        /// <summary>
        /// The hint only picks a default extension for SearchPath, which applies it when the name
        /// has none; font files get none. The system search path is tried first, then the
        /// directories in the ACAD environment variable, and null means not found.
        /// </summary>
        public override string FindFile(string fileName, Database database, Autodesk.AutoCAD.DatabaseServices.FindFileHint hint)
        {
            string fileExt = null;

            switch (hint)
            {
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.FontFile:
                    fileExt = null;
                    break;
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.CompiledShapeFile:
                    fileExt = ".shx";
                    break;
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.TrueTypeFontFile:
                    fileExt = ".ttf";
                    break;
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.PatternFile:
                    fileExt = ".pat";
                    break;
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.ArxApplication:
                    fileExt = ".dbx";
                    break;
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.FontMapFile:
                    fileExt = ".fmp";
                    break;
                case Autodesk.AutoCAD.DatabaseServices.FindFileHint.XRefDrawing:
                    fileExt = ".dwg";
                    break;
                default:
                    break;
            }

            // A 260-character buffer, the Windows MAX_PATH size, matching the length passed to
            // SearchPath.
            StringBuilder path = new StringBuilder(260, 260);
            IntPtr ip;
            if (SearchPath(null /* default path */, fileName, fileExt, 260, path, out ip) == 0)
                if (SearchPath(Environment.ExpandEnvironmentVariables("%ACAD%"), fileName, fileExt, 260, path, out ip) == 0)
                return null;

            return path.ToString();
        }

        /// <summary>
        /// Reported to the runtime as its registry root, the same path initRegistry populates.
        /// </summary>
        public override string RegistryProductRootKey
        {
            get
            {
                return mPathObjectDBX;
            }

        }

        /// <summary>
        /// Shuts down the runtime started by Initialize.
        /// </summary>
        static void Core_ShutdownEvent(object source, EventArgs args)
        {
            // Uninititalize the AutoCAD runtime environment
            RuntimeSystem.Terminate();
        }

        /// <summary>
        /// Hides the base SyncRoot and returns the private lock object.
        /// </summary>
        public static new object SyncRoot
        {
            get { return HostApp.mSyncRoot; }
        }
    }
}
