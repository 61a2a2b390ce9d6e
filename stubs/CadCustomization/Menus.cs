// Stand-in for the CAD host's menu-customization library: the menu group of a customization
// file and its pull-down menus.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    public class MenuGroup
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArray("PopMenuRoot")]
        public List<PopMenu> PopMenus { get; set; } = new List<PopMenu>();

        [XmlArray("RibbonTabSourceRoot")]
        public List<RibbonTabSource> RibbonTabSources { get; set; } = new List<RibbonTabSource>();
    }

    public class PopMenu
    {
        [XmlAttribute]
        public string ElementID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("PopMenuItem")]
        public List<PopMenuItem> PopMenuItems { get; set; } = new List<PopMenuItem>();

        /// <summary>
        /// Set on loading, not read from the file.
        /// </summary>
        public MenuGroup Parent { get; set; }
    }

    public class PopMenuItem
    {
        [XmlAttribute]
        public string ElementID { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public string Macro { get; set; }

        [XmlAttribute]
        public string MenuGroup { get; set; }

        /// <summary>
        /// Set on loading, not read from the file.
        /// </summary>
        public PopMenu Parent { get; set; }
    }
}
