// Stand-in for the CAD host's menu-customization library: CustomizationSection, one loaded
// customization file. A .cui file is the section as XML (root element CustSection, the members
// below as elements and attributes); a .cuix file is a zip whose first entry ending in ".cui"
// holds that XML (other entries are not read).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    [XmlRoot("CustSection")]
    public class CustomizationSection
    {
        public string CuiFileName { get; set; }

        public string CuiFileBaseName { get; set; }

        public MenuGroup MenuGroup { get; set; } = new MenuGroup();

        [XmlArray("Workspaces")]
        public List<Workspace> Workspaces { get; set; } = new List<Workspace>();

        /// <summary>
        /// For the XML reader only.
        /// </summary>
        public CustomizationSection()
        {
        }

        /// <summary>
        /// The stand-in has no partial files and never writes back, so the two flags change
        /// nothing.
        /// </summary>
        public CustomizationSection(string fileName, bool loadPartials, bool readOnly)
        {
            CustomizationSection loaded;
            if (fileName.ToLower().EndsWith(".cuix"))
            {
                using (ZipArchive zip = new ZipArchive(File.OpenRead(fileName)))
                {
                    ZipArchiveEntry entry = null;
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.ToLower().EndsWith(".cui"))
                        {
                            entry = e;
                            break;
                        }
                    }
                    if (entry == null)
                    {
                        throw new InvalidDataException("No .cui part in " + fileName);
                    }
                    using (Stream stream = entry.Open())
                    {
                        loaded = read(stream);
                    }
                }
            }
            else
            {
                using (Stream stream = File.OpenRead(fileName))
                {
                    loaded = read(stream);
                }
            }

            CuiFileName = fileName;
            CuiFileBaseName = Path.GetFileNameWithoutExtension(fileName);
            MenuGroup = loaded.MenuGroup ?? new MenuGroup();
            Workspaces = loaded.Workspaces;
            foreach (PopMenu menu in MenuGroup.PopMenus)
            {
                menu.Parent = MenuGroup;
                foreach (PopMenuItem item in menu.PopMenuItems)
                {
                    item.Parent = menu;
                }
            }
        }

        private static CustomizationSection read(Stream stream)
        {
            return (CustomizationSection)new XmlSerializer(typeof(CustomizationSection)).Deserialize(stream);
        }
    }
}
