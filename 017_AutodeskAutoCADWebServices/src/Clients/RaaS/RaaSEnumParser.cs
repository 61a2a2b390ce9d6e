/*
 * Turns service-supplied strings into enum values, falling back to a default whenever the text is
 * missing or does not parse.
 */
using System;

namespace Autodesk.AutoCAD.WebServices.Clients.RaaS
{
    static class RaaSEnumParser
    {
        /// <summary>
        /// With no default given, the result is default(T), the enum member whose value is 0.
        /// </summary>
        public static T ParseEnum<T>(string enumValue, T defaultValue = default(T))
        {
            // Null and "" skip parsing and give the default directly.
            if (string.IsNullOrEmpty(enumValue))
            {
                return defaultValue;
            }

            try
            {
                // Ignores case, so "complete" gives RaaSStatus.Complete; a numeric string such as
                // "3" also parses to the value 3.
                return (T)Enum.Parse(typeof(T), enumValue, true);
            }
            catch
            {
                // Unknown names, and a T that is not an enum, both end up here and give the
                // default.
                return defaultValue;
            }
        }
    }
}
