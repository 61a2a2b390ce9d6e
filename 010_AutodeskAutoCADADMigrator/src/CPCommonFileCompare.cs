/*
 * Decides whether two files have the same MD5 hash and reports the answer as XML.
 * CPCommonFileCompare checks that both paths exist when it is built. Its Compare call sets the
 * IsMd5Same flag on the result object created in its constructor and returns that same object.
 * CPCommonFileCompareResult then reads the flag in IsSame and DumpXmlNodes, so a result read
 * before Compare reports the files as different.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CPCommonFileCompareResult : ICompareResult
    {
        private string m_baseLocation;
        private string m_refLocation;

        /// <summary>
        /// Stays false until CPCommonFileCompare.Compare sets it from the hash comparison.
        /// </summary>
        internal bool IsMd5Same { get; set; }

        public CPCommonFileCompareResult(String baseFile, String refFile)
        {
            m_baseLocation = baseFile;
            m_refLocation = refFile;
        }

        public bool IsSame()
        {
            return IsMd5Same;
        }

        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            XmlElement ret = document.CreateElement("FileCompareRoot");
            // Both paths are lowercased in the report, so two casings of one path print the same.
            ret.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "BaseFile", m_baseLocation.ToLower()));
            ret.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "ReferenceFile", m_refLocation.ToLower()));

            if (IsSame())
            {
                ret.InnerText = "Files are Same!";
            }
            else
            {
                ret.InnerText = "Files are different!";
            }
            return new XmlNode[] { ret };
        }

    }

    public class CPCommonFileCompare : ICompare
    {
        private string m_baseLocation;
        private string m_refLocation;
        private CPCommonFileCompareResult m_result;

        public CPCommonFileCompare(string baseFile, string refFile)
        {
            // A missing path stops construction, so Compare is never reached for a path that did
            // not exist when the comparer was built.
            if (!File.Exists(baseFile) || !File.Exists(refFile))
            {
                throw new FileNotFoundException("File not found!");
            }
            m_baseLocation = baseFile;
            m_refLocation = refFile;
            m_result = new CPCommonFileCompareResult(baseFile, refFile);
        }

        public ICompareResult Compare()
        {
            m_result.IsMd5Same = FileUtil.isMd5Same(this.m_baseLocation, this.m_refLocation);
            return m_result;
        }
    }
}
