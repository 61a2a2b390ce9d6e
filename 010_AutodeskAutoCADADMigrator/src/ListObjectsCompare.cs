using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Autodesk.AutoCAD.Customization;

namespace Autodesk.AutoCAD.ADMigrator
{
    /// <summary>
    /// Result of an ordered list comparison: either a count difference, or per-position
    /// differences, never both.
    /// </summary>
    public class ListObjectsCompareResult :ICompareResult
    {
        internal bool m_CountDifferent;

        private ListProperty m_baseArray;
        private ListProperty m_refArray;

        internal int m_baseCount;
        internal int m_refCount;

        internal List<ICompareResult> m_differences = new List<ICompareResult>();

        public ListObjectsCompareResult(ListProperty baseArray, ListProperty refArray)
        {
            this.m_baseArray = baseArray;
            this.m_refArray = refArray;
        }

        public bool IsSame()
        {
            if (m_CountDifferent)
            {
                return false;
            }
            return m_differences.Count == 0;
        }

        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            if (this.IsSame())
            {
                return new XmlNode[0];
            }

            XmlNode node = XmlUtility.CreateXmlNode(document, "ListCompareDifference");
            string typeName = (m_baseArray.TheObject == null) ? "" : m_baseArray.TheObject.GetType().Name;
            node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Type", typeName));
            node.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Name", m_baseArray.Name));

            if (m_CountDifferent)
            {
                XmlNode cNode = XmlUtility.CreateXmlNode(document, "CountDifferent");
                cNode.AppendChild(XmlUtility.CreateXmlNode(document, "BaseCount", m_baseCount.ToString()));
                cNode.AppendChild(XmlUtility.CreateXmlNode(document, "ModifiedCount", m_refCount.ToString()));
                node.AppendChild(cNode);
            }

            if (m_differences.Count > 0)
            {
                XmlNode cNode = XmlUtility.CreateXmlNode(document, "ModifiedItems");
                node.AppendChild(cNode);
                foreach (ICompareResult result in this.m_differences)
                {
                    foreach (XmlNode rNode in result.DumpXmlNodes(document))
                    {
                        cNode.AppendChild(rNode);
                    }
                }
            }

            return new XmlNode[]{node};
        }
    }

    /// <summary>
    /// Compares lists position by position after dropping entries that are excluded from the
    /// comparison.
    /// </summary>
    public class ListObjectsCompare : ICompare
    {

        private ListProperty m_baseArray;
        private ListProperty m_refArray;

        private ListObjectsCompareResult m_result;

        public ListObjectsCompare(ListProperty baseArray, ListProperty refArray)
        {
            this.m_result = new ListObjectsCompareResult(baseArray, refArray);
            this.m_baseArray = baseArray;
            this.m_refArray = refArray;
        }

        public ICompareResult Compare()
        {
            // A null list counts as an empty one.
            IList baseList = this.m_baseArray.TheObject as IList ?? new object[0];
            IList refList = this.m_refArray.TheObject as IList ?? new object[0];
            List<object> baseFilteredList = getUnIgnorableObjects(baseList);
            List<object> refFilteredList = getUnIgnorableObjects(refList);
            // When the filtered counts differ, no items are compared, so only the counts are
            // reported.
            if (baseFilteredList.Count != refFilteredList.Count)
            {
                m_result.m_CountDifferent = true;
                m_result.m_baseCount = baseFilteredList.Count;
                m_result.m_refCount = refFilteredList.Count;
                return m_result;
            }
            
            if (baseFilteredList.Count > 0)
            {
                for (int i = 0; i < baseFilteredList.Count; i++)
                {
                    object baseObj = baseFilteredList[i];
                    object refObj = refFilteredList[i];
                    ObjectProps baseProps = ObjectPropsGenerator.GetObjectProps(baseObj.GetType(), baseObj);
                    ObjectProps refProps = ObjectPropsGenerator.GetObjectProps(refObj.GetType(), refObj);
                    ICompare compare = CompareObjectGenerator.GetCompareObject(baseProps, refProps);
                    ICompareResult tmpResult = compare.Compare();
                    if (!tmpResult.IsSame())
                    {
                        m_result.m_differences.Add(tmpResult);
                    }
                }
            }
            return this.m_result;
        }


        /// <summary>
        /// Drops entries that should not count as differences: workspace panel references whose id
        /// contains a dot, panel references whose id contains "id_panellightsmr", workspace tab
        /// references outside the "acad" menu group, and pop-menu items whose element id starts
        /// with one of the listed snap prefixes.
        /// </summary>
        private List<Object> getUnIgnorableObjects(IList theList)
        {
            // if it is a web page source reference ,we should ignore it
            List<object> ret = new List<object>();
            for (int i = 0; i < theList.Count; i++)
            {
                object targetItem = theList[i];
                ObjectProps objProps = ObjectPropsGenerator.GetObjectProps(targetItem.GetType(), targetItem);
                if (objProps.TheObject is WSRibbonPanelSourceReference)
                {
                    //for <panelsource panelid="Content_Explorer.Content_Explorer|SubContent" /> we should ignore it 
                    WSRibbonPanelSourceReference wsPanelRef = objProps.TheObject as WSRibbonPanelSourceReference;
                    if (wsPanelRef != null && wsPanelRef.PanelId != null)
                    {
                        string theId = wsPanelRef.PanelId.ToLower();
                        if (theId.Contains("."))
                        {
                            continue;
                        }
                    }
                }

                if (objProps.TheObject is RibbonPanelSourceReference)
                {
                    RibbonPanelSourceReference panelRef = objProps.TheObject as RibbonPanelSourceReference;
                    if (panelRef != null && panelRef.PanelId != null)
                    {
                        string panelId = panelRef.PanelId.ToLower();
                        if (panelId.Contains("id_panellightsmr"))
                        {
                            continue;
                        }
                    }
                }

                if (objProps.TheObject is WSRibbonTabSourceReference)
                {
                    WSRibbonTabSourceReference tabref = objProps.TheObject as WSRibbonTabSourceReference;
                    // MenuGroup is lower-cased without a null check, so a tab reference with no
                    // menu group throws here.
                    if (tabref.MenuGroup.ToLower() != "acad")
                    {
                        continue;
                    }
                }

                //ignore snapping things like
                //<popmenuitem elementid = "PMI_PCSnap_00082" keyhelpcontext = "SNAP" macro = "OSNAP " menugroup = "acad" text = "Apparent Inters&ection" />
                if (objProps.TheObject is PopMenuItem)
                {
                    PopMenuItem pMenuItem = objProps.TheObject as PopMenuItem;
                    if (pMenuItem != null && pMenuItem.ElementID != null)
                    {
                        if (pMenuItem.ElementID.StartsWith("PMI_PCSnap_0005")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0006")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0007")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0008")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0105")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0106")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0107")
                        || pMenuItem.ElementID.StartsWith("PMI_PCSnap_0108"))
                        {
                            continue;
                        }
                    }
                }


                ret.Add(targetItem);
            }
            return ret;
        }

    }
}
