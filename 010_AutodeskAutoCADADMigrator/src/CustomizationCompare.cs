/*
 * Compares two customization objects by walking their properties side by side.
 * CustomizationCompare stops early at a null-state or type mismatch between the wrapped objects
 * and records which check failed. Otherwise it asks each wrapper for its name/value pairs and
 * compares pair i of the base with pair i of the reference, using the comparer
 * CompareObjectGenerator picks, so nested objects are compared recursively. Only differing
 * sub-results are kept, and CustomizationCompareResult turns them into nested XML under one
 * element for each differing object.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CustomizationCompareResult : ICompareResult
    {
        private CustomizationProperty m_baseProps;
        private CustomizationProperty m_refProps;

        internal List<ICompareResult> m_subResults = new List<ICompareResult>();

        /// <summary>
        /// All three flags start true and Compare only ever clears them. m_isSame is false whenever
        /// either of the other two is false.
        /// </summary>
        internal bool m_isSame = true;
        internal bool m_isNullStateSame = true;
        internal bool m_isTypeSame = true;

        public CustomizationCompareResult(CustomizationProperty baseProps, CustomizationProperty refProps)
        {
            this.m_baseProps = baseProps;
            this.m_refProps = refProps;
        }

        public bool IsSame()
        {
            return m_isSame;
        }

        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            // Equal objects produce no nodes, so parent elements nest only the parts that differ.
            if (!IsSame())
            {
                XmlNode node = XmlUtility.CreateXmlNode(document, "CustomizationPropertyCompare");
                string typeName = (m_baseProps.TheObject == null) ? "" : m_baseProps.TheObject.GetType().Name;
                node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Type", typeName));
                node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Name", m_baseProps.Name));

                // When the objects could not be walked property by property, both brief strings
                // are written instead of per-property differences.
                if (!m_isNullStateSame || !m_isTypeSame)
                {
                    node.AppendChild(XmlUtility.CreateXmlNode(document, "Base", m_baseProps.GetBriefString()));
                    node.AppendChild(XmlUtility.CreateXmlNode(document, "Ref", m_refProps.GetBriefString()));
                }
                else 
                {
                    foreach (ICompareResult result in m_subResults)
                    {
                        foreach (XmlNode childNode in result.DumpXmlNodes(document))
                        {
                            node.AppendChild(childNode);
                        }
                    }
                }

                nodes.Add(node);
            }
            return nodes.ToArray();
        }

        private System.Collections.Specialized.StringCollection dumpHeader()
        {
            System.Collections.Specialized.StringCollection ret = new System.Collections.Specialized.StringCollection();
            string typeName = (this.m_baseProps.TheObject == null) ? "" : this.m_baseProps.TheObject.GetType().Name;
            ret.Add("Customization Property Compare:" + typeName + " : " + this.m_baseProps.Name);
            return ret;
        }

    }

    public class CustomizationCompare : ICompare
    {
        private CustomizationProperty m_baseProps;
        private CustomizationProperty m_refProps;

        CustomizationCompareResult m_result;

        public CustomizationCompare(CustomizationProperty baseProps, CustomizationProperty refProps)
        {
            this.m_baseProps = baseProps;
            this.m_refProps = refProps;
            this.m_result = new CustomizationCompareResult(baseProps, refProps);
        }

        public ICompareResult Compare()
        {
            // Returns at once on a mismatch and leaves m_subResults empty. The dump then writes
            // both brief strings.
            if (!CustomizationUtility.ObjectsNullStateSame(this.m_baseProps.TheObject, this.m_refProps.TheObject))
            {
                this.m_result.m_isSame = false;
                this.m_result.m_isNullStateSame = false;
                return this.m_result;
            }
            if (!CustomizationUtility.ObjectsTypeSame(this.m_baseProps.TheObject, this.m_refProps.TheObject))
            {
                this.m_result.m_isSame = false;
                this.m_result.m_isTypeSame = false;
                return this.m_result;
            }

            List<PropertyValuePair> baseNameValuePairs = m_baseProps.GetNameValuePairs();
            List<PropertyValuePair> refNameValuePairs = m_refProps.GetNameValuePairs();

            // Pairs are matched by position, so both lists must come out in the same order. The
            // reference list must also have at least as many entries as the base list.
            for (int i = 0; i < baseNameValuePairs.Count; i++)
            {
                PropertyValuePair baseNameValuePairElement = baseNameValuePairs[i];
                PropertyValuePair refNameValuePairElement = refNameValuePairs[i];
                ICompare compare = CompareObjectGenerator.GetCompareObject(baseNameValuePairElement.PropertyInfo, refNameValuePairElement.PropertyInfo);
                ICompareResult tmpResult = compare.Compare();
                // Example: if only the third of five pairs differs, m_isSame becomes false and
                // m_subResults holds that one result.
                if (!tmpResult.IsSame())
                {
                    m_result.m_isSame = false;
                    m_result.m_subResults.Add(tmpResult);
                }
            }
            return this.m_result;
        }
    }
}
