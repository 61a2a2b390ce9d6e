/*
 * Small helpers that build nodes owned by the given document; nothing is appended, so the caller
 * must attach each node itself.
 */
using System;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class XmlUtility
    {
        public static XmlAttribute CreateXmlAttribute(XmlDocument document, string name, string value)
        {
            XmlAttribute attribute = document.CreateAttribute(name);
            attribute.Value = value;
            return attribute;
        }

        public static XmlNode CreateXmlNode(XmlDocument document, string name)
        {
            return document.CreateElement(name);
        }

        public static XmlNode CreateXmlNode(XmlDocument document, string name, string innerText)
        {
            XmlNode node = document.CreateElement(name);
            // Setting InnerText stores the text as a text node, so markup characters in it are
            // escaped when written.
            node.InnerText = innerText;
            return node;
        }
    }
}
