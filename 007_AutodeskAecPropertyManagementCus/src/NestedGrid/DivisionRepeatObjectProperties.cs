/*
 * Defines the property set shown for a nested grid division repeat. It is named from the
 * NestedGrid.DivisionRepeat resource and sets useParentName to true. It holds three descriptors in
 * this order: cell adjustment, maintain half cell size, and the AdjustmentCellsDescriptor label.
 * DivisionRepeatPropertyProvider uses this class as its properties type.
 */
using System;
using System.Text;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class DivisionRepeatObjectProperties : Autodesk.Aec.PropertyManagement._GSimpleObjectProperties<Autodesk.Aec.DatabaseServices.NestedGridDivisionRepeat>
    {
        public DivisionRepeatObjectProperties() : base()
        { }

        public DivisionRepeatObjectProperties(Object obj)
            : base(obj)
        { }

        public DivisionRepeatObjectProperties(Object obj, IObjectProperties parent)
            : base(obj, parent)
        { }

        protected override string getLocalString()
        {
            return StringResourceManager.GetString("NestedGrid.DivisionRepeat");
        }

        protected override bool useParentName()
        {
            return true;
        }

        protected override void addPropertyDescriptors()
        {
            m_properties.Add(new CellAdjustmentDescriptor());
            m_properties.Add(new MaintainHalfCellSizeDescriptor());
            // AdjustmentCellsDescriptor reads the flags and direction of the same repeat object
            // and shows them as a label.
            m_properties.Add(new AdjustmentCellsDescriptor());
        }
    }
}
