using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Compares two XML settings files (.aws or .atc) value by value. Every attribute, every
    /// element text and every element with neither attributes nor content becomes one value keyed
    /// by its path, for example "/Palette[1]/Tool[2]/@Name" (an empty element's value is empty),
    /// and the values are compared as the alias-file comparer does,
    /// so the report is a CPPgpCompareResult. Both kinds are read the same way.
    /// </summary>
    public class CPXmlCompare : ICompare
    {
        public enum XmlType
        {
            AWS,
            ATC
        }

        private string m_baseFile;
        private string m_refFile;
        private XmlType m_xmlType;

        public CPXmlCompare(string baseFile, string refFile, XmlType xmlType)
        {
            m_baseFile = baseFile;
            m_refFile = refFile;
            m_xmlType = xmlType;
        }

        public ICompareResult Compare()
        {
            CPPgpCompareResult result = new CPPgpCompareResult(m_baseFile, m_refFile);
            CPPgpCompare.CompareValues(readValues(m_baseFile), readValues(m_refFile), result);
            return result;
        }

        private static NameValueCollection readValues(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            NameValueCollection values = new NameValueCollection();
            addValues(document.DocumentElement, "/" + document.DocumentElement.Name + "[1]", values);
            return values;
        }

        /// <summary>
        /// Elements of one name under one parent are numbered from 1 in document order.
        /// </summary>
        private static void addValues(XmlElement element, string path, NameValueCollection values)
        {
            if (!element.HasAttributes && !element.HasChildNodes)
            {
                values.Add(path, string.Empty);
            }
            foreach (XmlAttribute attribute in element.Attributes)
            {
                values.Add(path + "/@" + attribute.Name, attribute.Value);
            }
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    int count;
                    counts.TryGetValue(child.Name, out count);
                    counts[child.Name] = ++count;
                    addValues((XmlElement)child, path + "/" + child.Name + "[" + count + "]", values);
                }
                else if (child is XmlText || child is XmlCDataSection)
                {
                    values.Add(path, child.Value.Trim());
                }
            }
        }
    }
}
