// Stand-in for the CAD host's architecture layer: utilities for display representations.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.Utility
{
    public static class DisplayRepresentationUtility
    {
        /// <summary>The name of a display representation (a named record); null for another object.</summary>
        public static string FindDisplayRepresentationName(DBObject obj)
        {
            DictionaryRecord record = obj as DictionaryRecord;
            return record == null ? null : record.Name;
        }
    }
}
