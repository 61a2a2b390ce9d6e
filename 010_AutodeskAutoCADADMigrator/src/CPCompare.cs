/*
 * Picks a comparer from the kind of input and wraps its result. GetInputType classifies a path as
 * folder, zip, CUI/CUIX, PGP, AWS, ATC or plain file. IsCompareArgValid uses that to require that
 * both paths exist and are of one kind. Compare then builds the matching comparer from the base
 * path's kind alone and stores that comparer's result in the CPCompareResult it returns. The
 * wrapper forwards IsSame and DumpXmlNodes to the stored result, and it can also build a whole XML
 * document from it.
 */
using System;
using System.IO;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Wrapper returned by CPCompare; all answers are delegated to the result of whichever comparer
    /// was chosen, so m_actualResult must be set by Compare before any other member is used.
    /// </summary>
    public class CPCompareResult : ICompareResult
    {

        internal ICompareResult m_actualResult;
        /// <summary>
        /// DumpDocument fills this document. It is created together with the wrapper and reused, so
        /// each DumpDocument call appends to the same document.
        /// </summary>
        internal XmlDocument m_xmlDocument = new XmlDocument();

        public bool IsSame()
        {
            return m_actualResult.IsSame();
        }

        public System.Xml.XmlNode[] DumpXmlNodes(System.Xml.XmlDocument document)
        {
            return m_actualResult.DumpXmlNodes(document);
        }

        public XmlDocument DumpDocument()
        {
            // The declaration is added before any root node so that it is the first child of the
            // document.
            XmlNode node = m_xmlDocument.CreateXmlDeclaration("1.0", null, null);
            m_xmlDocument.AppendChild(node);
            // Every node returned for the chosen result is appended directly under the document.
            // XmlDocument accepts only one root element, so this relies on the result returning a
            // single element node.
            foreach (XmlNode rootNode in DumpXmlNodes(m_xmlDocument))
            {
                m_xmlDocument.AppendChild(rootNode);
            }
            return m_xmlDocument;
        }

    }

    public class CPCompare : ICompare
    {
        /// <summary>
        /// These are the kinds of input GetInputType can report. Invalid (0) marks a path that is
        /// neither an existing folder nor an existing file.
        /// </summary>
        public enum CompareType
        {
            Invalid = 0,
            Zip = 1,
            Folder = 2,
            NormalFile = 3,
            CUI = 4,
            CUIX = 5,
            PGP = 6,
            AWS = 7,
            ATC = 8
        }

        private string m_baselocation;
        private string m_reflocation;
        /// <summary>
        /// Created once per CPCompare, so repeated Compare calls return the same wrapper with its
        /// inner result replaced.
        /// </summary>
        private CPCompareResult m_result = new CPCompareResult();

        public CPCompare(string baseLoation, string refLocation)
        {
            m_baselocation = baseLoation;
            m_reflocation = refLocation;
        }

        /// <summary>
        /// Call this before Compare. Compare dispatches on the base path only, so a folder base
        /// with a zip reference would otherwise go to the folder comparer. Example: base a.zip and
        /// reference b.cuix give Zip and CUIX, so this returns false.
        /// </summary>
        public bool IsCompareArgValid()
        {
            CompareType baseType = GetInputType(m_baselocation);
            CompareType refType = GetInputType(m_reflocation);
            if (baseType == CompareType.Invalid || refType == CompareType.Invalid)
            {
                return false;
            }
            if (baseType != refType)
            {
                return false;
            }
            return true;
        }


        public ICompareResult Compare()
        {
            // Only the base path's kind is checked here. The reference path's kind is checked only
            // in IsCompareArgValid.
            CompareType compareType = GetInputType(m_baselocation);
            ICompareResult tmpResult = null;
            switch (compareType)
            {
                case CompareType.Zip:
                    CPZipCompare zipCompare = new CPZipCompare(m_baselocation, m_reflocation);
                    tmpResult = zipCompare.Compare();
                    break;
                case CompareType.NormalFile:
                    CPCommonFileCompare fileCompare = new CPCommonFileCompare(m_baselocation, m_reflocation);
                    tmpResult = fileCompare.Compare();
                    break;
                case CompareType.Folder:
                    CPFolderCompare folderCompare = new CPFolderCompare(m_baselocation, m_reflocation);
                    tmpResult = folderCompare.Compare();
                    break;
                case CompareType.PGP:
                    CPPgpCompare pgpCompare = new CPPgpCompare(m_baselocation, m_reflocation);
                    tmpResult = pgpCompare.Compare();
                    break;
                case CompareType.AWS:
                    CPXmlCompare awsCompare = new CPXmlCompare(m_baselocation, m_reflocation, CPXmlCompare.XmlType.AWS);
                    tmpResult = awsCompare.Compare();
                    break;
                case CompareType.ATC:
                    CPXmlCompare atcCompare = new CPXmlCompare(m_baselocation, m_reflocation, CPXmlCompare.XmlType.ATC);
                    tmpResult = atcCompare.Compare();
                    break;
                // CUI and CUIX share one comparer, which loads both files as CustomizationSection
                // objects.
                case CompareType.CUI:
                case CompareType.CUIX:
                    CPCuiFileCompare cuiCompare = new CPCuiFileCompare(m_baselocation, m_reflocation);
                    tmpResult = cuiCompare.Compare();
                    break;
                // A base path that is neither an existing folder nor an existing file (Invalid)
                // lands here and throws NotImplementedException.
                default:
                    throw new NotImplementedException();
            }
            m_result.m_actualResult = tmpResult;
            return m_result;
        }

        public static CompareType GetInputType(string location)
        {
            // Folders are tested first, so a folder named backup.zip is treated as a Folder and
            // not a Zip.
            if (Directory.Exists(location))
            {
                return CompareType.Folder;
            }
            if (File.Exists(location))
            {
                // Extension checks lowercase the path, so C:\Temp\A.CUIX matches ".cuix" and
                // yields CUIX. ".cui" is tested before ".cuix" but cannot match a name that ends
                // in ".cuix".
                if (location.ToLower().EndsWith(".zip"))
                {
                    return CompareType.Zip;
                }
                else if (location.ToLower().EndsWith(".cui"))
                {
                    return CompareType.CUI;
                }
                else if (location.ToLower().EndsWith(".cuix"))
                {
                    return CompareType.CUIX;
                }
                else if (location.ToLower().EndsWith(".pgp"))
                {
                    return CompareType.PGP;
                }
                else if (location.ToLower().EndsWith(".aws"))
                {
                    return CompareType.AWS;
                }
                else if (location.ToLower().EndsWith(".atc"))
                {
                    return CompareType.ATC;
                }
                else
                {
                    return CompareType.NormalFile;
                }
            }
            // A path that exists as neither a folder nor a file, including a null or empty path,
            // is Invalid.
            return CompareType.Invalid;
        }



        /// <summary>
        /// Only builds the usage lines. The caller decides how to print them.
        /// </summary>
        public static System.Collections.Specialized.StringCollection PrintCompareErrorMessage()
        {
            System.Collections.Specialized.StringCollection messages = new System.Collections.Specialized.StringCollection();
            messages.Add("Args format error, the CPCompare can compare 2 zip files, 2 folders or 2 files");
            messages.Add("sample: CPCompare c:\\base.zip c:\\ref.zip out.xml[optional]");
            messages.Add("CPCompare c:\\temp\\baseFolder c:\\temp\\reffolder out.xml[optional]");
            messages.Add("CPCompare c:\\temp\\baseFile c:\\temp\\refFile out.xml[optional]");
            messages.Add("CPCompare c:\\temp\\baseFile.cuix c:\\temp\\refFile.cuix out.xml[optional]");
            messages.Add("CPCompare c:\\temp\\baseFile.pgp c:\\temp\\refFile.pgp out.xml[optional]");
            return messages;
        }
    }
}
