/*
 * Exposes NestedGridCellMergeData objects to the property framework in three layers. The
 * object-properties class supplies a localized name and two path descriptors, and the provider
 * wraps those properties for a pair of objects under a parent provider. The factory creates
 * providers with Additive collection behavior. One class descriptor, loaded on first use and then
 * cached in a static field, serves both the descriptors and the names shown by the properties
 * class and the provider.
 */
using System;

using Autodesk.Aec.PropertyData;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices.Schema;
using NestedGridData = Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class CellMergeObjectProperties : _GSimpleObjectProperties<NestedGridData.NestedGridCellMergeData>
    {
        //constructors
        public CellMergeObjectProperties():base(){}
        public CellMergeObjectProperties(object obj):base(obj){}
        public CellMergeObjectProperties(object obj, IObjectProperties parent) : base(obj, parent) { }

        //necessary overrides
        protected override string getLocalString()
        {
            // The text comes from the shared cached descriptor, so this class and
            // CellMergePropertyProvider always show the same name.
            return CommonClassDescriptor.LocalName.LocalText;
        }

        protected override Boolean useParentName()
        {
            return true;
        }

        protected override void addPropertyDescriptors()
        {
            // Both path descriptors get the same cached class descriptor instead of loading their
            // own.
            m_properties.Add(new OverridePrimaryPathDescriptor(CommonClassDescriptor));
            m_properties.Add(new OverrideSecondaryPathDescriptor(CommonClassDescriptor));
        }

        #region Static common property definitions
        public static ClassDescriptor CommonClassDescriptor
        {
            get
            {
                // Only the first access loads the descriptor for the cell-merge type, and later
                // calls return the cached instance.
                if (s_classDesc == null)
                    s_classDesc = PropertyUtilities.loadClassDescriptor(typeof(NestedGridData.NestedGridCellMergeData));

                return s_classDesc;
            }
        }

        private static ClassDescriptor s_classDesc;
        #endregion
    }

    public class CellMergePropertyProvider : _GSimplePropertyProvider<CellMergeObjectProperties, NestedGridData.NestedGridCellMergeData>
    {
        //Constructor
        public CellMergePropertyProvider(object obj1, object obj2, IPropertyProvider parentProvider)
            : base(obj1, obj2, parentProvider, false, true) { }

        public CellMergePropertyProvider() : base() { }

        protected override string getLocalString()
        {
            // Reads the static descriptor directly, which also triggers its lazy load if no
            // properties object has done so yet.
            return CellMergeObjectProperties.CommonClassDescriptor.LocalName.LocalText;
        }
    }

    public class CellMergeProviderFactory : _GPropertyProviderFactory<CellMergePropertyProvider, NestedGridData.NestedGridCellMergeData>
    {
        //Constructor: Additive --> "block" edit of cell merges
        public CellMergeProviderFactory()
            : base(PropertyCollectionBehaviorType.Additive)
        {
        }
    }
}
