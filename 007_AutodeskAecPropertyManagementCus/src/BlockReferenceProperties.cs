using System;
using Autodesk.Aec.PropertyManagement;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders
{
    /// <summary>
    /// Properties of a block reference whose values depend on the current annotation scale: its
    /// position and its rotation.
    /// </summary>
    public class BlockReferenceProperties : _GSimpleObjectProperties<Autodesk.AutoCAD.DatabaseServices.BlockReference>
    {
        public BlockReferenceProperties() { }
        public BlockReferenceProperties(Object obj) : base(obj) { }
        public BlockReferenceProperties(Object obj, IObjectProperties parent) : base(obj, parent) { }

        /// <summary>
        /// Same resource id as BlockReferencePropertyProvider, so both show one name.
        /// </summary>
        protected override String getLocalString()
        {
            LocalizableString name = new LocalizableString(LocalizableString.CommonResourceDll.AECXBASE, 284u);
            return (name.LocalText);
        }

        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new AnnoPerScaleRepPoint3dDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.BlockReference), "Position"));
            m_properties.Add(new AnnoPerScaleRepBaseDescriptor(typeof(Autodesk.AutoCAD.DatabaseServices.BlockReference), "Rotation"));
        }
    }
}
