// Stand-in for a key of the CAD host's registry (Autodesk.AutoCAD.Runtime.RegistryKey): read-only
// access to the keys and string values of the registry file (see Registry).
using System.Collections.Generic;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace Autodesk.AutoCAD.Runtime
{
    public sealed class RegistryKey
    {
        private readonly Dictionary<string, object> values;

        internal RegistryKey(string name, Dictionary<string, object> values = null)
        {
            Name = name;
            this.values = values;
        }

        internal string Name { get; }

        /// The subkey at the path below this key, or null when the registry has no such key.
        public RegistryKey OpenSubKey(string name, RegistryKeyPermissionCheck permissionCheck, RegistryRights rights)
        {
            string path = Name + "\\" + name.Trim('\\');
            return Registry.Read().TryGetValue(path, out Dictionary<string, object> subValues) ? new RegistryKey(path, subValues) : null;
        }

        /// The value of that name, or null.
        public object GetValue(string name) => values != null && values.TryGetValue(name, out object value) ? value : null;
    }
}
