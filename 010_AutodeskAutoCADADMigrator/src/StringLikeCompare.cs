/*
 * Compares two scalar-like values by their text. StringLikeCompare decides sameness once in
 * Compare and stores the answer in the StringLikeCompareResult it created. That result reports a
 * DifferentValue node with both texts when the values differ, and no nodes otherwise.
 */
using System;
using Autodesk.AutoCAD.Customization;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// the StringLikePropertyCompareResult only need know the 2 properties same or not,
    /// so here use 1 bool value hold it.
    /// </summary>
    public class StringLikeCompareResult : ICompareResult
    {
        private StringLikeProperty m_baseProp;
        private StringLikeProperty m_refProp;
        /// <summary>
        /// Starts true, so a result read before Compare reports the values as the same.
        /// </summary>
        internal bool m_isSame = true;

        public StringLikeCompareResult(StringLikeProperty baseProp, StringLikeProperty refProp)
        {
            m_baseProp = baseProp;
            m_refProp = refProp;
        }

        public bool IsSame()
        {
            return m_isSame;
        }


        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            if (IsSame())
            {
                return new XmlNode[0];
            }

            XmlNode ret = XmlUtility.CreateXmlNode(document, "DifferentValue");
            string typeName = (m_baseProp.TheObject == null) ? "" : m_baseProp.TheObject.GetType().Name;
            ret.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Type", typeName));
            ret.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Name", m_baseProp.Name));
            // Both values are printed with StringLikeProperty.ToString, which gives an empty
            // string for a null value.
            ret.AppendChild(XmlUtility.CreateXmlNode(document, "BaseValue", m_baseProp.ToString()));
            ret.AppendChild(XmlUtility.CreateXmlNode(document, "ModifiedValue", m_refProp.ToString()));
            
            return new XmlNode[] { ret };
        }
    }

    public class StringLikeCompare : ICompare
    {
        private StringLikeCompareResult m_result;

        private StringLikeProperty m_baseProp;
        private StringLikeProperty m_refProp;

        /// <summary>
        /// StringLikeCompare
        /// </summary>
        public StringLikeCompare(StringLikeProperty baseProp, StringLikeProperty refProp)
        {
            m_baseProp = baseProp;
            m_refProp = refProp;
            m_result = new StringLikeCompareResult(baseProp, refProp);
        }

        public ICompareResult Compare()
        {
            // Text alone cannot tell null from an empty string, since both print as "", so the
            // null states are checked first.
            if (!CustomizationUtility.ObjectsNullStateSame(this.m_baseProp.TheObject, m_refProp.TheObject))
            {
                m_result.m_isSame = false;
            }
            else
            {
                // Values are compared by text using ordinary ordinal string equality. Example: 42
                // and 42 both give "42" and match, while 42 and 43 differ. Enum values compare by
                // their ToString text.
                m_result.m_isSame = (m_baseProp.ToString() == m_refProp.ToString());
            }
            return this.m_result;
        }
    }
}
