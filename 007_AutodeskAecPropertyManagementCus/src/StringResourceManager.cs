using System.Resources;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// The display texts of these providers, by key, from the resource Strings (src/Resources/Strings.resx).
    /// </summary>
    public class StringResourceManager
    {
        private static readonly ResourceManager s_resources =
            new ResourceManager("Autodesk.Aec.PropertyManagement.CustomPropertyProviders.Strings", typeof(StringResourceManager).Assembly);

        private StringResourceManager() { }

        /// <summary>The text of the key; null for a key the resource lacks.</summary>
        public static string GetString(string key)
        {
            return s_resources.GetString(key);
        }

        public static string Vertices { get { return GetString("Vertices"); } }
        public static string Origin { get { return GetString("Origin"); } }
        public static string Material { get { return GetString("Material"); } }
        public static string Unknown { get { return GetString("Unknown"); } }
        public static string Other { get { return GetString("Other"); } }
    }
}
