/*
 * Compares two lists of files by file name alone, ignoring folders and letter case, and records
 * which names were added, removed or changed. CPFileGroupCompare checks in its constructor that
 * every given path exists. Compare then walks the base list, runs CPCompare on each pair whose
 * names match and keeps only pairs that differ. It then walks the reference list to find names
 * with no base counterpart. CPFileGroupCompareResult holds the three lists, and its DumpXmlNodes
 * writes them to one XML element, nesting each changed pair's own result nodes.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Pairs the two full paths that matched by name with the CPCompare result that found them
    /// different.
    /// </summary>
    public class CPFileGroupCompareModifyInfo
    {
        public string BaseFileName;
        public string RefFileName;
        public ICompareResult Result;
        public CPFileGroupCompareModifyInfo(string baseFileName, string refFileName, ICompareResult result)
        {
            BaseFileName = baseFileName;
            RefFileName = refFileName;
            Result = result;
        }
    }
    public class CPFileGroupCompareResult : ICompareResult
    {
        public StringCollection AddedFiles = new System.Collections.Specialized.StringCollection();
        public StringCollection RemovedFiles = new System.Collections.Specialized.StringCollection();
        public System.Collections.Generic.List<CPFileGroupCompareModifyInfo> ModifiedFiles = new System.Collections.Generic.List<CPFileGroupCompareModifyInfo>();
        public bool IsSame()
        {
            return (AddedFiles.Count == 0 && RemovedFiles.Count == 0 && ModifiedFiles.Count == 0);
        }

        /// <summary>
        /// Builds a single FilesGroupCompareRoot element. When all lists are empty it holds only
        /// the text "Same!". Otherwise it holds up to three child groups in the order added,
        /// removed, modified, and an empty group is left out.
        /// </summary>
        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            XmlElement root = document.CreateElement("FilesGroupCompareRoot");
            if (IsSame())
            {
                root.InnerText = "Same!";
            }
            else
            {
                if (AddedFiles.Count > 0)
                {
                    XmlNode addedNodeRoot = document.CreateElement("AddedFiles");
                    root.AppendChild(addedNodeRoot);
                    foreach (string filename in AddedFiles)
                    {
                        XmlNode nodeFile = XmlUtility.CreateXmlNode(document, "Filename", filename);
                        addedNodeRoot.AppendChild(nodeFile);
                    }
                }

                if (RemovedFiles.Count > 0)
                {
                    XmlNode removedNodeRoot = document.CreateElement("RemovedFiles");
                    root.AppendChild(removedNodeRoot);
                    foreach (string filename in RemovedFiles)
                    {
                        XmlNode nodeFile = XmlUtility.CreateXmlNode(document, "Filename", filename);
                        removedNodeRoot.AppendChild(nodeFile);
                    }
                }

                if (ModifiedFiles.Count > 0)
                {
                    XmlNode modifiedNodeRoot = document.CreateElement("ModifiedFiles");
                    root.AppendChild(modifiedNodeRoot);
                    foreach (CPFileGroupCompareModifyInfo info in ModifiedFiles)
                    {
                        // Each modified entry is named by its base path only, and the nodes from
                        // that pair's own comparison are nested under this Filename node.
                        XmlNode modifiedNode = XmlUtility.CreateXmlNode(document, "Filename", info.BaseFileName);
                        XmlNode[] nodes = info.Result.DumpXmlNodes(document);
                        foreach (XmlNode node in nodes)
                        {
                            modifiedNode.AppendChild(node);
                        }
                        modifiedNodeRoot.AppendChild(modifiedNode);
                    }
                }
            }

            // A one-element array matches the ICompareResult.DumpXmlNodes signature, which is what
            // lets a result nest the nodes of another result, as the modified loop above does.
            XmlNode[] xmlns = new XmlNode[1];
            xmlns[0] = root;
            return xmlns;
        }
    }

	public class CPFileGroupCompare : ICompare
	{	
        string[] m_basefiles;
        string[] m_reffiles;
		/// <summary>
		/// Fails fast: the first missing path throws FileNotFoundException, with base paths checked
		/// before reference paths, so Compare can assume every file is present. The arrays are
		/// stored by reference, not copied.
		/// </summary>
		public CPFileGroupCompare(string[] basefilesFullPath, string[] reffilesFullPath)
		{
            m_basefiles = basefilesFullPath;
            m_reffiles = reffilesFullPath;

            foreach (string file in basefilesFullPath)
            {
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException("File not exist: " + file);
                }
            }
            foreach (string file in reffilesFullPath)
            {
                if (!File.Exists(file))
                {
                    throw new FileNotFoundException("File not exist: " + file);
                }
            }
		}

		/// <summary>
		/// Each call builds a fresh result. A base file whose name appears in the reference list is
		/// compared with the first such match, and one with no match is listed as removed. The
		/// second loop only checks presence, so no pair is compared twice. Example: base {a\x.cuix,
		/// a\y.pgp} and reference {b\X.CUIX, b\z.mnr} give y.pgp removed, z.mnr added, and x.cuix
		/// compared with X.CUIX.
		/// </summary>
		public ICompareResult Compare()
        {
            CPFileGroupCompareResult result = new CPFileGroupCompareResult();
            foreach (string file in m_basefiles)
            {
                string filePathRef = String.Empty;
                if (findFileIn(file, m_reffiles, out filePathRef))
                {
                    CPCompare compare = new CPCompare(file, filePathRef);
                    ICompareResult compareResult = compare.Compare();
                    if (!compareResult.IsSame())
                    {
                        result.ModifiedFiles.Add(new CPFileGroupCompareModifyInfo(file, filePathRef, compareResult));
                    }
                }
                else
                {
                    result.RemovedFiles.Add(file);
                }
            }

            foreach (string file in m_reffiles)
            {
                string filePathRef = String.Empty;
                if ( !findFileIn(file, m_basefiles, out filePathRef) )
                {
                    result.AddedFiles.Add(file);
                }
            }

            return result;
        }
        /// <summary>
        /// Matches on the file name part only, lowercased on both sides, so c:\a\Foo.cuix and
        /// d:\b\foo.CUIX match. Returns the first match in array order; foundFile stays empty when
        /// nothing matches.
        /// </summary>
        private bool findFileIn(string fileFullPath, string[] filesFullPath, out string foundFile)
        {
            foundFile = String.Empty;
            string filename = Path.GetFileName(fileFullPath).ToLower();
            foreach (string file in filesFullPath)
            {
                string thisname = Path.GetFileName(file).ToLower();
                if (filename.Equals(thisname))
                {
                    foundFile = file;
                    return true;
                }
            }
            return false;
        }
	}
}
