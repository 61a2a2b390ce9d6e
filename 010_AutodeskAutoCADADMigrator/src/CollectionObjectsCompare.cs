/*
 * Compares two collections without regard to order. Base elements with no match in the reference
 * are reported as removed, and reference elements with no match in the base are reported as added.
 * It also records whether the counts differ. CollectionObjectsCompare wraps each element in
 * ObjectProps and matches elements with whatever comparer CompareObjectGenerator picks, so nested
 * collections and customization objects are compared recursively. Found flags let each element be
 * paired at most once, and all findings collect in the one result created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

namespace Autodesk.AutoCAD.ADMigrator
{
    public class CollectionObjectsCompareResult : ICompareResult
    {
        private CollectionProperty m_baseArray;
        private CollectionProperty m_refArray;

        /// <summary>
        /// Set by checkIsListNumberSame only when the counts differ. In that case m_baseCount and
        /// m_refCount hold both counts; otherwise they stay 0.
        /// </summary>
        public bool m_CountDifferent;
        public int m_baseCount;
        public int m_refCount;


        public List<ObjectProps> RemovedObjects = new List<ObjectProps>();
        public List<ObjectProps> AddedObjects = new List<ObjectProps>();

        public CollectionObjectsCompareResult(CollectionProperty baseArray, CollectionProperty refArray)
        {
            this.m_baseArray = baseArray;
            this.m_refArray = refArray;
        }

        /// <summary>
        /// Same means the counts are equal and every element on each side was paired with one on
        /// the other side.
        /// </summary>
        public bool IsSame()
        {
            if (this.m_CountDifferent)
            {
                return false;
            }
            return (this.AddedObjects.Count == 0 && this.RemovedObjects.Count == 0);
        }

        public XmlNode[] DumpXmlNodes(XmlDocument document)
        {
            if (this.IsSame())
            {
                return new XmlNode[0];
            }
            XmlNode rootNode = XmlUtility.CreateXmlNode(document, "CollectionCompareDifference");
            // A null base collection gives an empty Type attribute instead of throwing.
            string typeName = (this.m_baseArray.TheObject == null) ? "" : this.m_baseArray.TheObject.GetType().Name;
            rootNode.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Type", typeName));
            rootNode.Attributes.Append(XmlUtility.CreateXmlAttribute(document, "Name", m_baseArray.Name));

            if (m_CountDifferent)
            {
                XmlNode node = XmlUtility.CreateXmlNode(document, "CountDifferent");
                node.AppendChild(XmlUtility.CreateXmlNode(document, "BaseCount", m_baseCount.ToString()));
                node.AppendChild(XmlUtility.CreateXmlNode(document, "ModifiedCount", m_refCount.ToString()));
                rootNode.AppendChild(node);
            }

            if (AddedObjects.Count > 0)
            {
                XmlNode node = XmlUtility.CreateXmlNode(document, "AddedObjects");
                foreach (ObjectProps props in AddedObjects)
                {
                    node.AppendChild(XmlUtility.CreateXmlNode(document, "AddedItem", props.GetBriefString()));
                }
                rootNode.AppendChild(node);
            }

            if (RemovedObjects.Count > 0)
            {
                XmlNode node = XmlUtility.CreateXmlNode(document, "RemovedObjects");
                foreach (ObjectProps props in RemovedObjects)
                {
                    node.AppendChild(XmlUtility.CreateXmlNode(document, "RemovedItem", props.GetBriefString()));
                }
                rootNode.AppendChild(node);
            }            
            return new XmlNode[] { rootNode };
        }

    }

    public class CollectionObjectsCompare : ICompare
    {

        private CollectionProperty m_baseArray;
        private CollectionProperty m_refArray;
        CollectionObjectsCompareResult m_result;

        public CollectionObjectsCompare(CollectionProperty baseArray, CollectionProperty refArray)
        {

            this.m_result = new CollectionObjectsCompareResult(baseArray, refArray);
            this.m_baseArray = baseArray;
            this.m_refArray = refArray;
        }

        /// <summary>
        /// Searches targets for the first entry not yet flagged in foundList that compares the same
        /// as obj, flags it and returns true. A flagged entry is never matched again, which keeps
        /// duplicates paired one to one. Example: with targets [B, B], two searches for B flag
        /// index 0 and then index 1, and a third search returns false.
        /// </summary>
        private static bool foundInArray(object[] targets, object obj, List<bool> foundList)
        {
            ObjectProps objProps = ObjectPropsGenerator.GetObjectProps(obj.GetType(), obj);
            for (int i = 0; i < targets.Length; i++)
            {
                if (foundList[i])
                {
                    continue;
                }
                object currentObject = targets[i];
                ObjectProps targetProps = ObjectPropsGenerator.GetObjectProps(currentObject.GetType(), currentObject);
                // GetCompareObject throws InvalidProgramException when obj and the target wrap
                // into different ObjectProps classes.
                ICompare compare = CompareObjectGenerator.GetCompareObject(objProps, targetProps);
                ICompareResult tmpResult = compare.Compare();
                if (tmpResult.IsSame())
                {
                    foundList[i] = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null collection counts as an empty one, so the other side's items are listed as added
        /// or removed.
        /// </summary>
        public ICompareResult Compare()
        {
            ICollection baseCollection = this.m_baseArray.TheObject as ICollection ?? new object[0];
            ICollection refCollection = this.m_refArray.TheObject as ICollection ?? new object[0];

            // Counts are recorded before matching and are reported alongside the added and removed
            // lists.
            this.checkIsListNumberSame(baseCollection, refCollection);
            // Copied into arrays so each element can be addressed by the same index as its found
            // flag.
            object[] baseCollectionArray = CustomizationUtility.CopyCollctionToArray(baseCollection);
            object[] refCollectionArray = CustomizationUtility.CopyCollctionToArray(refCollection);
            List<bool> baseFoundList = CustomizationUtility.MakeBoolList(baseCollection.Count, false);
            List<bool> refFoundList = CustomizationUtility.MakeBoolList(refCollection.Count, false);

            //check for removed items
            for (int i = 0; i < baseCollectionArray.Length; i++)
            {
                object bCurrentObject = baseCollectionArray[i];
                if (baseFoundList[i])
                {
                    continue;
                }
                ObjectProps bObjProps = ObjectPropsGenerator.GetObjectProps(bCurrentObject.GetType(), bCurrentObject);                
                // Worked example with base [A, B, B] and ref [B, C]. A finds nothing and is
                // removed. The first B claims ref[0]. The second B finds ref[0] taken and C
                // different, so it is also removed. The added pass then skips ref[0] and reports C
                // as added, and the counts 3 and 2 are marked as different.
                bool found = foundInArray(refCollectionArray, bCurrentObject, refFoundList);
                if (found)
                {
                    baseFoundList[i] = true;
                }
                else
                {
                    this.m_result.RemovedObjects.Add(bObjProps);
                }

            }

            //check for added Items
            for (int i = 0; i < refCollectionArray.Length; i++)
            {
                object currentObject = refCollectionArray[i];
                // Reference elements already claimed in the removed pass are skipped. Only
                // unmatched ones are searched against base elements that are not yet flagged.
                if (refFoundList[i])
                {
                    continue;
                }
                ObjectProps refObjProps = ObjectPropsGenerator.GetObjectProps(currentObject.GetType(), currentObject);
                bool found = foundInArray(baseCollectionArray, currentObject, baseFoundList);
                if (found)
                {
                    refFoundList[i] = true;
                }
                else
                {
                    this.m_result.AddedObjects.Add(refObjProps);
                }
            }

            return m_result;
        }

        /// <summary>
        /// Writes only on a mismatch, so equal counts leave m_CountDifferent false.
        /// </summary>
        private void checkIsListNumberSame(ICollection baseList, ICollection refList)
        {
            if (baseList.Count != refList.Count)
            {
                this.m_result.m_CountDifferent = true;
                this.m_result.m_baseCount = baseList.Count;
                this.m_result.m_refCount = refList.Count;
            }
        }
    }
}
