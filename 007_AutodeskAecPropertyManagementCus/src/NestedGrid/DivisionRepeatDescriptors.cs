using System;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    /// <summary>
    /// How the cells of a division repeat adjust to fill it.
    /// </summary>
    public class CellAdjustmentDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public CellAdjustmentDescriptor()
        {
            Name = "CellAdjustment";
            DisplayName = StringResourceManager.GetString("NestedGrid.DivisionRepeat.CellAdjustment");
            Description = DisplayName;

            CompareType = PropertyManagement.CompareType.EXACT;
            UnitType = Aec.BuiltinType.kNonUnit;
            EditorType = System.Enum.GetName(typeof(Aec.UserInterfaceEditorType), Aec.UserInterfaceEditorType.OPTIONS);
            ValueProvider = this;
        }

        /// <summary>
        /// Objects that are not division repeats give null.
        /// </summary>
        public virtual Object getPropertyValue(Object obj)
        {
            if (obj is NestedGridDivisionRepeat)
            {
                NestedGridDivisionRepeat repeat = obj as NestedGridDivisionRepeat;
                return repeat.CellAdjustment;
            }
            return null;
        }
    }

    /// <summary>
    /// Whether the half-cells of a division repeat keep half the cell size.
    /// </summary>
    public class MaintainHalfCellSizeDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public MaintainHalfCellSizeDescriptor()
        {
            Name = "MaintainHalfCellSize";
            DisplayName = StringResourceManager.GetString("NestedGrid.DivisionRepeat.MaintainHalfCellSize");
            Description = DisplayName;

            CompareType = PropertyManagement.CompareType.Boolean;
            UnitType = Aec.BuiltinType.kNonUnit;
            EditorType = System.Enum.GetName(typeof(Aec.UserInterfaceEditorType), Aec.UserInterfaceEditorType.YesNoComboBox);
            ValueProvider = this;
        }

        /// <summary>
        /// Objects that are not division repeats give null rather than false.
        /// </summary>
        public virtual Object getPropertyValue(Object obj)
        {
            if (obj is NestedGridDivisionRepeat)
            {
                NestedGridDivisionRepeat repeat = obj as NestedGridDivisionRepeat;
                return repeat.MaintainHalfCellSize;
            }
            return null;
        }
    }
}
