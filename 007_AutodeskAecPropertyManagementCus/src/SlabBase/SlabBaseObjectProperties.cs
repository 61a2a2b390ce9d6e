using System;
using System.Collections;

using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;
using AdeskArchBase = Autodesk.Aec.Arch.DatabaseServices;
using AdeskArchGeom = Autodesk.Aec.Arch.Geometry;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.SlabBase
{
    //
    // This is class to contain a collection of slab edges.
    // It is needed in order to distingish it from the items
    // in the CAD ObjectIds collection,
    // because they are all integers.
    //
    internal class EdgeCollection : ArrayList
    {
    }

    //
    // Public descriptor
    //
    public class EdgesDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        //
        // Constructor:
        //
        public EdgesDescriptor()
        {
            //
            // Name is the identification name(always English) for developer to reference.
            // DisplayName is the corresponding name exposed to the UI.
            // Description describes the meaning of the property. It's used as the tool tip for a
            // property.
            //
            Name = "Edges";
            LocalizableString localStr = new LocalizableString
                (LocalizableString.CommonResourceDll.TRANS_AECXARCHBASEDBRESOURCE_ARCHBASE_ARX,
                (uint)Constants.IDS_AECXARCHBASE_OPM_EDGES);
            DisplayName = localStr.LocalText;
            Description = DisplayName;

            ValueProvider = this;
        }

        //
        // IPropertyValueProvider members:
        //
        #region IPropertyValueProvider Members

        public virtual Object getPropertyValue(Object obj)
        {
            // IsSubclassOf is false for the exact SlabBase type, so only types derived from
            // SlabBase get past this check.
            if (obj == null || 
                    !obj.GetType().IsSubclassOf(typeof(AdeskArchBase.SlabBase)))
                return null;

            AdeskArchBase.SlabBase acdbObj = obj as AdeskArchBase.SlabBase;
            AdeskArchGeom.SlabLoopCollection loops = acdbObj.Face.Loops;
            int loopCount = loops.Count;

            // A slab with no loops yields null rather than an empty edge list.
            if (loopCount <= 0)
                return null;

            // Edges from every loop go into one flat list, with the outer boundary first and then
            // each inner loop. Loop boundaries are not recorded. For example, an outer loop of 4
            // edges and one hole of 3 give 7 items, and the first 4 are the outer ones.
            EdgeCollection edges = new EdgeCollection();

            System.Collections.IEnumerator iter = loops.GetEnumerator();

            // Go through each loop. First is outer boundary, others are inner.
            while (iter.MoveNext())
            {
                AdeskArchGeom.SlabLoop loop = iter.Current as AdeskArchGeom.SlabLoop;
                AdeskArchGeom.SlabEdgeCollection curEdges = loop.Edges;

                System.Collections.IEnumerator iter2 = curEdges.GetEnumerator();

                while (iter2.MoveNext())
                {
                    edges.Add(iter2.Current);
                }
                // Gotta get rid of these MoveNext()s' used objects
                PropertyUtilities.disposeOfObject(iter2);
                // Only the enumerator and the loop's edge collection are passed here. The edge
                // items themselves were copied into the result.
                PropertyUtilities.disposeOfObject(curEdges);
            }

            // Gotta get rid of these MoveNext()s' used objects
            PropertyUtilities.disposeOfObject(iter);
            // The loop collection is released only after iteration over it has finished.
            PropertyUtilities.disposeOfObject(loops);

            return edges;
        }

        public Type supportedClassType()
        {
            return typeof(AdeskArchBase.SlabBase);
        }

        #endregion
        //
        // Local String Constants:
        //
        private enum Constants
        {
            // Name of property class
            IDS_AECXARCHBASE_OPM_EDGES = 20639
        }
    }
    /// <summary>
    /// Property set for slab-based objects. It adds the combined edge list and names single slabs
    /// or roof slabs.
    /// </summary>
    public class SlabBaseObjectProperties : _GSimpleObjectProperties<AdeskArchBase.SlabBase>
    {
        //
        // Constructors:
        //
        public SlabBaseObjectProperties():base()
        {
        }
        public SlabBaseObjectProperties(object obj):base(obj)
        {
            initializeDisplayName(obj);
        }
        public SlabBaseObjectProperties(object obj, IObjectProperties parent)
            : base(obj, parent)
        {
            initializeDisplayName(obj);
        }

        internal static string getDisplayName(object obj)
        {
            LocalizableString localStr = null;

            // RoofSlab is tested first, so a roof slab gets the roof slab name even if it would
            // also pass the Slab test.
            if (obj is AdeskArchBase.RoofSlab)
            {
                localStr = new LocalizableString(
                    LocalizableString.CommonResourceDll.TRANS_AECOBJECTSDBRESOURCE_OBJECTCATEGORIES_ARX,
                    (uint)Constants.AECAA_STR_DISPLAYNAME_AECDBROOFSLAB_ROOF_SLAB);
            }
            else if (obj is AdeskArchBase.Slab)
            {
                localStr = new LocalizableString(
                    LocalizableString.CommonResourceDll.TRANS_AECOBJECTSDBRESOURCE_OBJECTCATEGORIES_ARX,
                    (uint)Constants.AECAA_STR_DISPLAYNAME_AECDBSLAB_SLAB);
            }

            // Returns null for any other SlabBase type, and callers then keep the existing name.
            return localStr != null ? localStr.LocalText : null;
        }
        
        private void initializeDisplayName(object obj)
        {
            // Only top-level property sets rename themselves. Nested ones keep the name given
            // through their parent.
            if (Parent == null)
            {
                string displayName = getDisplayName(obj);

                if (displayName != null)
                    DisplayName = displayName;
            }
        }
        //
        // Necessary overrides:
        //
        protected override string getLocalString()
        {
            // Generic slab-base category name, used when no specific slab name applies.
            LocalizableString localStr = new LocalizableString(
                LocalizableString.CommonResourceDll.TRANS_AECOBJECTSDBRESOURCE_OBJECTCATEGORIES_ARX,
                (uint)Constants.AECAA_STR_DISPLAYNAME_AECDBSLAB_SLAB_BASE);

            return localStr.LocalText;
        }

        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new EdgesDescriptor());
        }

        //
        // Local String Constants:
        //
        internal enum Constants
        {
            AECAA_STR_DISPLAYNAME_AECDBROOFSLAB_ROOF_SLAB = 14754,
            AECAA_STR_DISPLAYNAME_AECDBSLAB_SLAB = 14758,
            AECAA_STR_DISPLAYNAME_AECDBSLAB_SLAB_BASE = 14759
        }
    }
}
