using System;
using System.Collections.Specialized;
using System.IO;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Compares two command-alias files. Each line holds "key, value"; the text from ';' on is a
    /// comment, and a line without a comma holds no value. Keys ignore case, and a key given twice
    /// keeps both values joined by a comma.
    /// </summary>
    public class CPPgpCompare : ICompare
    {
        private string m_basefile;
        private string m_reffile;
        private CPPgpCompareResult m_result;

        public CPPgpCompare(string baseFile, string refFile)
        {
            m_basefile = baseFile;
            m_reffile = refFile;
            m_result = new CPPgpCompareResult(baseFile, refFile);
        }

        public ICompareResult Compare()
        {
            CompareValues(readValues(m_basefile), readValues(m_reffile), m_result);
            return m_result;
        }

        /// <summary>
        /// A key only in the base is removed, a key only in the reference is added, and a key in
        /// both with values that differ, case included, is modified.
        /// </summary>
        internal static void CompareValues(NameValueCollection baseValues, NameValueCollection refValues, CPPgpCompareResult result)
        {
            foreach (string key in baseValues.AllKeys)
            {
                string refValue = refValues[key];
                if (refValue == null)
                {
                    result.RemovedValues.Add(key, baseValues[key]);
                }
                else if (refValue != baseValues[key])
                {
                    result.ModifiedValues.Add(new CPPgpCompareModifyInfo(key, baseValues[key], refValue));
                }
            }
            foreach (string key in refValues.AllKeys)
            {
                if (baseValues[key] == null)
                {
                    result.AddedValues.Add(key, refValues[key]);
                }
            }
        }

        private static NameValueCollection readValues(string file)
        {
            NameValueCollection values = new NameValueCollection();
            foreach (string line in File.ReadAllLines(file))
            {
                string text = line;
                int comment = text.IndexOf(';');
                if (comment >= 0)
                {
                    text = text.Substring(0, comment);
                }
                int comma = text.IndexOf(',');
                if (comma < 0)
                {
                    continue;
                }
                values.Add(text.Substring(0, comma).Trim(), text.Substring(comma + 1).Trim());
            }
            return values;
        }
    }
}
