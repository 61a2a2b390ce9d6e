/*
 * Compares two folder trees file by file and records which relative paths were added, removed or
 * changed. CPFolderCompare lists every file under both roots and can keep only chosen extensions.
 * It pairs files whose paths below the roots are equal, ignoring case and the folder name between
 * users\ and appdata\. Paired files go through FileUtil.isMd5Same first. Only pairs it reports as
 * differing, and that CPCompare accepts, are compared in depth and kept when still different. Any
 * path ending in migrationdatafile.xml is left out in both directions, and CPFolderCompareResult
 * writes the three lists, with both roots as attributes, to one XML element.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Holds the path below the reference root of a changed file and the CPCompare result
    /// describing the change.
    /// </summary>
    public class CPFileCompareModifyInfo
    {
        public string FileName;
        public ICompareResult Result;
        public CPFileCompareModifyInfo(string fileName, ICompareResult result)
        {
            FileName = fileName;
            Result = result;
        }
    }
    public class CPFolderCompareResult : ICompareResult
    {
        public  StringCollection    AddedFiles = new StringCollection();
        public  StringCollection    RemovedFiles = new StringCollection();
        public  List<CPFileCompareModifyInfo>   ModifiedFiles = new List<CPFileCompareModifyInfo>();

        private string              m_baseLocation;
        private string              m_refLocation;
        /// <summary>
        /// The root folders are kept only to be written, lowercased, as attributes of the dump.
        /// </summary>
        public CPFolderCompareResult(string baseLocation, string refLocation)
        {
            m_baseLocation = baseLocation;
            m_refLocation = refLocation;
        }

        public bool IsSame()
        {
            return (AddedFiles.Count == 0 && RemovedFiles.Count == 0 && ModifiedFiles.Count == 0);
        }

        /// <summary>
        /// Same layout as the file group dump. It writes the text "Same!" when all lists are empty.
        /// Otherwise it writes the added, removed and modified groups in that order, and each empty
        /// group is skipped.
        /// </summary>
        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            XmlElement root = document.CreateElement("FolderCompareRoot");
            root.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "BaseFilder", m_baseLocation.ToLower()));
            root.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "ReferenceFolder", m_refLocation.ToLower()));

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
                    foreach (CPFileCompareModifyInfo info in ModifiedFiles)
                    {
                        XmlNode modifiedNode = XmlUtility.CreateXmlNode(document, "Filename", info.FileName);
                        XmlNode[] nodes = info.Result.DumpXmlNodes(document);
                        foreach (XmlNode node in nodes)
                        {
                            modifiedNode.AppendChild(node);
                        }
                        modifiedNodeRoot.AppendChild(modifiedNode);
                    }
                }
            }
            
            XmlNode[] xmlns = new XmlNode[1];
            xmlns[0] = root;
            return xmlns;
        }
    }

    public class CPFolderCompare : ICompare
    {
        private string              m_baseLocation;
        private string              m_refLocation;
        /// <summary>
        /// One result object is created per instance and filled by Compare, so calling Compare
        /// twice on the same instance appends to the lists from the first call.
        /// </summary>
        private CPFolderCompareResult       m_result;
        /// <summary>
        /// Extensions without the leading dot; an empty array means every file is kept.
        /// </summary>
        private string[]    m_filters = new string[0];

        private static string migrationDatafile = "migrationdatafile.xml";

        public CPFolderCompare(string baseFolder, string refFolder)
        {
            m_baseLocation = baseFolder;
            m_refLocation = refFolder;
            m_result = new CPFolderCompareResult(baseFolder, refFolder);
        }
        /// <summary>
        /// Filters are extensions such as "cuix", matched case-insensitively and without the dot.
        /// </summary>
        public CPFolderCompare(string baseFolder, string refFolder, string[] filters)
        {
            m_baseLocation = baseFolder;
            m_refLocation = refFolder;
            m_result = new CPFolderCompareResult(baseFolder, refFolder);
            m_filters = filters;
        }
        private CPFolderCompareResult m_theResult
        {
            get { return m_result; }
        }

        /// <summary>
        /// Both roots are searched recursively. Directory.GetFiles throws if either folder does not
        /// exist. The returned full paths begin with the root strings as given, which compareFiles
        /// and findFile rely on when they cut off the root by its length.
        /// </summary>
        public ICompareResult Compare()
        {
            string[] baseFiles = Directory.GetFiles(m_baseLocation, "*.*", SearchOption.AllDirectories);
            string[] refFiles = Directory.GetFiles(m_refLocation, "*.*", SearchOption.AllDirectories);
            if (m_filters.Length > 0)
            {
                baseFiles = filterFiles(baseFiles, m_filters);
                refFiles = filterFiles(refFiles, m_filters);
            }

            compareFiles(m_baseLocation, m_refLocation, baseFiles, refFiles);
            return m_result;
        }

        /// <summary>
        /// Keeps a file when its lowercased extension, minus the dot, equals any lowercased filter.
        /// Example: "C:\a\Menu.CUIX" gives "cuix" and is kept for the filter "Cuix". A file with no
        /// extension gives an empty string, which only an empty filter would match.
        /// </summary>
        private static string[] filterFiles(string[] files, string[] filters)
        {
            List<string> ffiles = new List<string>();
            foreach (string file in files)
            {
                string extension = Path.GetExtension(file).ToLower();
                if (extension.StartsWith("."))
                {
                    extension = extension.Substring(1);
                }

                foreach (string filter in filters)
                {
                    if (extension.Equals(filter.ToLower()) )
                    {
                        ffiles.Add(file);
                    }
                }
            }
            return ffiles.ToArray();
        }
        
        /// <summary>
        /// The first pass over base files finds removed and changed files, and the second pass over
        /// reference files finds added ones.
        /// </summary>
        private void compareFiles(string baseRootFolder, string refRootFolder, string[] baseFiles, string[] refFiles)
        {
			foreach (string baseFile in baseFiles)
			{
				if (baseFile.ToLower().EndsWith(migrationDatafile))
				{
					continue;
				}

				string filePathRef;
				if (!findFile(baseRootFolder, baseFile, refRootFolder, refFiles, out filePathRef))
				{
					// Removed and added entries are stored relative to their root with leading
					// backslashes trimmed.
					string relativeFilePath = baseFile.Substring(baseRootFolder.Length).TrimStart(new char[] { '\\' });
					m_theResult.RemovedFiles.Add(relativeFilePath);
				}
				else
				{
					// When FileUtil.isMd5Same reports a match, the pair is treated as unchanged
					// and skipped without further comparison.
					if (!FileUtil.isMd5Same(baseFile, filePathRef))
					{
						// The modified entry is keyed by the reference file's path below the
						// reference root.
						string relativeFilePath = filePathRef.Substring(refRootFolder.Length);

						// A file whose type CPCompare.GetInputType reports as Invalid is not
						// compared further, so it never appears as modified, even when its
						// contents differ.
						if (CPCompare.GetInputType(baseFile) !=  CPCompare.CompareType.Invalid)
						{
							CPCompare fileCompare = new CPCompare(baseFile, filePathRef);
							CPCompareResult result = fileCompare.Compare() as CPCompareResult;
							// Only pairs whose detailed comparison still finds differences are
							// recorded.
							if (!result.IsSame())
							{
								CPFileCompareModifyInfo info = new CPFileCompareModifyInfo(relativeFilePath, result);
								m_theResult.ModifiedFiles.Add(info);
							}
						}
					}
				}
			}

			foreach (string refFile in refFiles)
			{
				if (refFile.ToLower().EndsWith(migrationDatafile))
				{
					continue;
				}

				string filePathBase;
				if( !findFile(refRootFolder, refFile, baseRootFolder, baseFiles, out filePathBase))
				{
					string relativeFile = refFile.Substring(refRootFolder.Length).TrimStart(new char[]{'\\'});
					m_theResult.AddedFiles.Add(relativeFile);
				}
			}
        }

		/// <summary>
		/// Both roots lose any trailing backslashes before their lengths are used, so "c:\base\"
		/// and "c:\base" cut off the same prefix. Relative paths are lowercased and passed through
		/// replaceUsername before they are compared. The first equal path wins, and a data file is
		/// never returned as a match.
		/// </summary>
		private static bool findFile(	string rootFolder1, string fileName, 
										string rootFolder2, string[] allfiles,
										out string foundFile )
		{
			rootFolder1 = rootFolder1.TrimEnd(new char[] {'\\'});
			rootFolder2 = rootFolder2.TrimEnd(new char[] { '\\' });

			int rootFolder1Length = rootFolder1.Length;
			int rootFolder2Length = rootFolder2.Length;

			string filePath1Relative = fileName.Substring(rootFolder1Length).ToLower().TrimStart(new char[] { '\\' });

			foreach (string anotherFile in allfiles)
			{
				if (anotherFile.ToLower().EndsWith(migrationDatafile))
				{
					continue;
				}

				string filePath2Relative = anotherFile.Substring(rootFolder2Length).ToLower().TrimStart(new char[] { '\\' });
				if ( replaceUsername(filePath1Relative) == replaceUsername(filePath2Relative) )
				{
					foundFile = anotherFile;
					return true;
				}
			}

			foundFile = "";
			return false;
		}


		private static string replaceUsername(string fileName)
		{
			string relativePath = fileName.ToLower();

			string segUsers = @"users\";
			string segAppdata = @"appdata\";
			string segUserName = @"<userName>\";


			int startIndex = relativePath.IndexOf(segUsers);
			if (startIndex < 0)
			{
				return fileName;
			}

			int endIndex = relativePath.IndexOf(segAppdata);
			if (endIndex < 0)
			{
				return fileName;
			}

			if (endIndex < startIndex)
			{
				return fileName;
			}

			return fileName.Substring(0, startIndex + segUsers.Length) + segUserName + fileName.Substring(endIndex);
		}
    }
}
