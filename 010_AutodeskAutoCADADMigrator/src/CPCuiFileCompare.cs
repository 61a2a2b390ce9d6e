/*
 * Compares two CUI or CUIX customization files, first cheaply by MD5 and then property by
 * property. The constructor checks that both files exist and loads each into a
 * CustomizationSection. Compare hashes the files with CPCommonFileCompare, and only when the
 * hashes differ does it run CustomizationCompare over the loaded sections. Either result is stored
 * in one CPCuiFileCompareResult, which forwards IsSame to it and wraps its XML under a
 * CuiCompareRoot element.
 */
using System;
using Autodesk.AutoCAD.Customization;
using System.Xml;
using System.IO;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CPCuiFileCompareResult : ICompareResult
    {
        /// <summary>
        /// Set by CPCuiFileCompare.Compare. IsSame and DumpXmlNodes both read it, so neither may be
        /// called before Compare.
        /// </summary>
        internal ICompareResult m_actualResult;
        private string m_baseCuiFile;
        private string m_refCuiFile;
        internal bool m_same = true;

        public CPCuiFileCompareResult(string baseCuiFile, string refCuiFile)
        {
            this.m_baseCuiFile = baseCuiFile;
            this.m_refCuiFile = refCuiFile;
        }

        public bool IsSame()
        {
            return this.m_actualResult.IsSame();
        }

        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            XmlElement ret = document.CreateElement("CuiCompareRoot");
            ret.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "BaseFile", m_baseCuiFile.ToLower()));
            ret.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "ReferenceFile", m_refCuiFile.ToLower()));

            // Inputs that are the same, whether by hash or by every compared property, give a
            // single Result node. Otherwise the difference nodes from the customization compare
            // are nested under the root.
            if (m_actualResult.IsSame())
            {
                ret.AppendChild(XmlUtility.CreateXmlNode(document, "Result", "Same!"));
            }
            else
            {
                foreach (XmlNode node in m_actualResult.DumpXmlNodes(document))
                {
                    ret.AppendChild(node);
                }
            }
            return new XmlNode[] { ret };
        }
    }

    public class CPCuiFileCompare : ICompare
    {
        private CustomizationSection m_baseCuiFile;
        private CustomizationSection m_refCuiFile;
        private string m_baseCuiFileName;
        private string m_refCuiFileName;

        CPCuiFileCompareResult m_compareResult;

        public CPCuiFileCompare(string baseCuiFile, string refCuiFile)
        {
            if (!File.Exists(baseCuiFile) || !File.Exists(refCuiFile))
            {
                throw new FileNotFoundException("the Cui file not exists");
            }

            // Both files are loaded here, before any hashing, so the loading cost is paid even
            // when Compare later finds the hashes equal.
            this.m_baseCuiFile = new CustomizationSection(baseCuiFile, true, false);
            this.m_refCuiFile = new CustomizationSection(refCuiFile, true, false);
            this.m_baseCuiFileName = baseCuiFile;
            this.m_refCuiFileName = refCuiFile;
            this.m_compareResult = new CPCuiFileCompareResult(baseCuiFile, refCuiFile);
        }

        public ICompareResult Compare()
        {
            CPCommonFileCompare headCompare = new Autodesk.AutoCAD.ADMigrator.CPCommonFileCompare(this.m_baseCuiFileName, this.m_refCuiFileName);
            ICompareResult hashResult = headCompare.Compare();
            // Identical hashes skip the property-by-property walk, and the MD5 result is reported
            // as the answer.
            if (hashResult.IsSame())
            {
                this.m_compareResult.m_actualResult = hashResult;
                return this.m_compareResult;
            }

            CustomizationCompare cuiFileCompare = new CustomizationCompare(new CustomizationProperty(this.m_baseCuiFile), 
                new CustomizationProperty(this.m_refCuiFile));
            ICompareResult result = cuiFileCompare.Compare();
            this.m_compareResult.m_actualResult = result;
            return this.m_compareResult;
        }
    }
}
