// Stand-in for the CAD host's menu-customization library: ribbon tabs, workspaces and the
// references between them.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Autodesk.AutoCAD.Customization
{
    public class RibbonTabSource
    {
        [XmlAttribute]
        public string ElementID { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlElement("RibbonPanelSourceReference")]
        public List<RibbonPanelSourceReference> Items { get; set; } = new List<RibbonPanelSourceReference>();
    }

    public class RibbonPanelSourceReference
    {
        [XmlAttribute]
        public string PanelId { get; set; }
    }

    public class Workspace
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("WSRibbonTabSourceReference")]
        public List<WSRibbonTabSourceReference> TabReferences { get; set; } = new List<WSRibbonTabSourceReference>();
    }

    public class WSRibbonTabSourceReference
    {
        [XmlAttribute]
        public string MenuGroup { get; set; }

        [XmlAttribute]
        public string TabId { get; set; }

        [XmlElement("WSRibbonPanelSourceReference")]
        public List<WSRibbonPanelSourceReference> PanelReferences { get; set; } = new List<WSRibbonPanelSourceReference>();
    }

    public class WSRibbonPanelSourceReference
    {
        [XmlAttribute]
        public string PanelId { get; set; }
    }
}
