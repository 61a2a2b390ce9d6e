// The accessor for the message strings of the hydrology calculations, read from ZenroVia.resx.
using System.Resources;

namespace ZenroVia.Resources
{
    /// <summary>
    /// Static accessor around one ResourceManager; each string property reads the key spelled
    /// exactly like its own name.
    /// </summary>
    internal class ZenroVia
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, then is kept for every later
        /// call.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first read only, so loading the resource costs nothing
                // until a string is needed.
                if (resourceMan == null)
                {
                    // The base name joins the namespace and the class name, so the embedded
                    // resource must keep that name; lookups use the current UI culture and fall
                    // back to the neutral resource.
                    resourceMan = new ResourceManager("ZenroVia.Resources.ZenroVia", typeof(ZenroVia).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_ANTECEDENT_WETNESS
        {
            // GetString returns null when the key is missing from the resource, and each property
            // passes that null on unchanged.
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_ANTECEDENT_WETNESS"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_AREA
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_AREA"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_CURVE_NUMBER
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_CURVE_NUMBER"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_FLOW_LENGTH
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_FLOW_LENGTH"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_INITIAL_ABSTRACTION
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_INITIAL_ABSTRACTION"); }
        }

        /// <summary>
        /// The text is returned unformatted; this class fills in no input name.
        /// </summary>
        internal static string BELRETEC_HYDCALCSCS_STR_INVALID_INPUT_FOR
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_INVALID_INPUT_FOR"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_MANNINGS_COEFFICIENT
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_MANNINGS_COEFFICIENT"); }
        }

        /// <summary>
        /// The key keeps its lowercase i, matching the property name; ResourceManager matches keys
        /// case-sensitively by default, so the .resx entry must use the same spelling.
        /// </summary>
        internal static string BELRETEC_HYDCALCSCS_STR_MAXiMUM_RETENTION
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_MAXiMUM_RETENTION"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_PERCENT_IMPERVIOUS_AREA
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_PERCENT_IMPERVIOUS_AREA"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_RAINFALL
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_RAINFALL"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_RUNOFF_COEFFICIENT
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_RUNOFF_COEFFICIENT"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_SLOPE
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_SLOPE"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_UNCONNECTED_IMPERVIOUS_AREA
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_UNCONNECTED_IMPERVIOUS_AREA"); }
        }

        internal static string BELRETEC_HYDCALCSCS_STR_WETTED_PERIMETER
        {
            get { return ResourceManager.GetString("BELRETEC_HYDCALCSCS_STR_WETTED_PERIMETER"); }
        }
    }
}
