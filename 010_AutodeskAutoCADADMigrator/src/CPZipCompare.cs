using System;
using System.IO;
using System.IO.Compression;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Compares two archives by unpacking both into a temporary folder and comparing their files by
    /// name through CPFileGroupCompare. Each archive is unpacked under a folder named like the
    /// archive, so the file names in the result read "...\base\old.zip\entry"; the temporary
    /// folder is removed afterwards.
    /// </summary>
    public class CPZipCompare : ICompare
    {
        private string m_baseZip;
        private string m_refZip;

        public CPZipCompare(string baseZip, string refZip)
        {
            m_baseZip = baseZip;
            m_refZip = refZip;
        }

        public ICompareResult Compare()
        {
            string tempFolder = Path.Combine(Path.GetTempPath(), "CPCompare" + Guid.NewGuid().ToString("N"));
            string baseFolder = Path.Combine(tempFolder, "base", Path.GetFileName(m_baseZip));
            string refFolder = Path.Combine(tempFolder, "ref", Path.GetFileName(m_refZip));
            try
            {
                ZipFile.ExtractToDirectory(m_baseZip, baseFolder);
                ZipFile.ExtractToDirectory(m_refZip, refFolder);
                CPFileGroupCompare compare = new CPFileGroupCompare(
                    Directory.GetFiles(baseFolder, "*.*", SearchOption.AllDirectories),
                    Directory.GetFiles(refFolder, "*.*", SearchOption.AllDirectories));
                return compare.Compare();
            }
            finally
            {
                if (Directory.Exists(tempFolder))
                {
                    Directory.Delete(tempFolder, true);
                }
            }
        }
    }
}
