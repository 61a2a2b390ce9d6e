/*
 * Holds the outcome of comparing two PGP files as keyed values that were added, removed or
 * changed, and writes it to XML. CPPgpCompareModifyInfo records one key with its old and new
 * value. CPPgpCompareResult collects the three groups in public collections and reports IsSame
 * only when all of them are empty. Its dump is a PGPCompareRoot element carrying both file paths,
 * lowercased, as attributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
namespace Autodesk.AutoCAD.ADMigrator
{
    public class CPPgpCompareModifyInfo
    {
        public string Key;
        public string OldValue;
        public string NewValue;
        public CPPgpCompareModifyInfo(string key, string oldValue, string newValue)
        {
            Key = key;
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
    public class CPPgpCompareResult : ICompareResult
    {
        private string  m_basefile;
        private string  m_reffile;
        /// <summary>
        /// NameValueCollection can hold several values per key. Count is the number of distinct
        /// keys, and reading by key joins multiple values with commas, which is the text the dump
        /// writes.
        /// </summary>
        public  NameValueCollection AddedValues = new System.Collections.Specialized.NameValueCollection();
        public  NameValueCollection RemovedValues = new System.Collections.Specialized.NameValueCollection();
        public List<CPPgpCompareModifyInfo> ModifiedValues = new List<CPPgpCompareModifyInfo>();
        public CPPgpCompareResult(string baseFile, string refFile)
        {
            m_basefile = baseFile;
            m_reffile = refFile;
        }
        public bool IsSame()
        {
            return (AddedValues.Count == 0 && RemovedValues.Count == 0 && ModifiedValues.Count == 0);
        }

        /// <summary>
        /// Each added or removed key becomes one element with key and value attributes, and each
        /// changed key carries key, Oldvalue and Newvalue. Groups appear in the order added,
        /// removed, modified, and an empty group is left out.
        /// </summary>
        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            XmlElement root = document.CreateElement("PGPCompareRoot");
            root.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "BaseFile", m_basefile.ToLower()));
            root.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "RefFile", m_reffile.ToLower()));
            if (IsSame())
            {
                root.InnerText = "Same!";
            }
            else
            {
                if (AddedValues.Count > 0)
                {
                    XmlNode addedNodeRoot = document.CreateElement("AddedValues");
                    root.AppendChild(addedNodeRoot);
                    foreach (string key in AddedValues.AllKeys)
                    {
                        XmlNode node = XmlUtility.CreateXmlNode(document, "AddedValue");
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "key", key));
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "value", AddedValues[key]));
                        addedNodeRoot.AppendChild(node);
                    }
                }

                if (RemovedValues.Count > 0)
                {
                    XmlNode removedNodeRoot = document.CreateElement("RemovedFiles");
                    root.AppendChild(removedNodeRoot);
                    foreach (string key in RemovedValues.AllKeys)
                    {
                        XmlNode node = XmlUtility.CreateXmlNode(document, "RemovedValue");
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "key", key));
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "value", RemovedValues[key]));
                        removedNodeRoot.AppendChild(node);
                    }
                }

                if (ModifiedValues.Count > 0)
                {
                    XmlNode modifiedNodeRoot = document.CreateElement("ModifiedValues");
                    foreach (CPPgpCompareModifyInfo info in ModifiedValues)
                    {
                        XmlNode node = XmlUtility.CreateXmlNode(document, "ModifiedValue");
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "key", info.Key));
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Oldvalue", info.OldValue));
                        node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Newvalue", info.NewValue));
                        modifiedNodeRoot.AppendChild(node);
                    }
                    // The modified group is attached after its children are built, which still
                    // places it last under the root.
                    root.AppendChild(modifiedNodeRoot);
                }
            }

            XmlNode[] xmlns = new XmlNode[1];
            xmlns[0] = root;
            return xmlns;
        }
    }
}
