/*
 * Supplies a read-only label naming which cells of a nested grid division repeat take the
 * adjustment. getPropertyValue reads the repeat's DistributionFlags and DivisionDirection and asks
 * three helpers for the first, middle and last labels. Each helper returns null when its flag bit
 * is clear. It counts the non-null labels and returns a single label, a two-slot format or a
 * three-slot format from the string resources. Any other object, or a repeat with none of the
 * three bits set, yields null.
 */
using System;
using Autodesk.Aec.PropertyManagement;
using Autodesk.Aec.DatabaseServices;

namespace Autodesk.Aec.PropertyManagement.CustomPropertyProviders.NestedGrid
{
    public class AdjustmentCellsDescriptor : SimplePropertyDescriptor, IPropertyValueProvider
    {
        public AdjustmentCellsDescriptor() 
        {
            Name = "AdjustmentCells";
            DisplayName = StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells");
            Description = DisplayName;

            CompareType = PropertyManagement.CompareType.EXACT;
            UnitType = Aec.BuiltinType.kNonUnit;
            EditorType = System.Enum.GetName(typeof(Aec.UserInterfaceEditorType), Aec.UserInterfaceEditorType.kNoEditor);
            // The descriptor answers its own value requests, so the property system reaches
            // getPropertyValue below through this assignment.
            ValueProvider = this;
        }

        public virtual Object getPropertyValue(Object obj)
        {
            // Objects that are not a division repeat skip the whole block and reach the final
            // return null.
            if (obj is NestedGridDivisionRepeat)
            {
                NestedGridDivisionRepeat repeat = obj as NestedGridDivisionRepeat;
                DistributionFlags flags = repeat.DistributionFlags;
                DivisionDirection direction = repeat.DivisionDirection;

                string firstCell = getFirstCell(flags, direction);
                string middleCell = getMiddleCell(flags, direction);
                string lastCell = getLastCell(flags, direction);
                // count ends between 0 and 3, one for each flag bit that produced a label.
                int count=0;
                if (firstCell!=null)
                    count++;
                if (middleCell != null)
                    count++;
                if (lastCell != null)
                    count++;

                switch (count)
                {
                    case 0: return null;
                    case 1:
                        // With a single label, the checks run in first, middle, last order and
                        // return that label unformatted.
                        if (firstCell != null)
                            return firstCell;
                        if (middleCell != null)
                            return middleCell;
                        return lastCell;

                    case 2:
                        {
                            string format = StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.Format2");
                            // left prefers first and right prefers last, with middle filling
                            // whichever side is missing. FIRST and MIDDLE give (first, middle),
                            // MIDDLE and LAST give (middle, last), and FIRST and LAST give (first,
                            // last). Exactly two labels are non-null, so middle never fills both
                            // slots.
                            string left = firstCell != null ? firstCell : middleCell;
                            string right = lastCell != null ? lastCell : middleCell;
                            return string.Format(format, left, right);
                        }
                    case 3:
                        {
                            string format = StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.Format3");
                            // The Format3 resource must have three placeholders, which are filled
                            // in first, middle, last order.
                            return string.Format(format, firstCell, middleCell, lastCell);
                        }
                }
            }
            return null;
        }

        private string getFirstCell(DistributionFlags flags, DivisionDirection direction)
        {
            if ((flags & DistributionFlags.FIRST )!=0)
            {
                // A horizontal division labels its first cell Start, and every other direction
                // labels it Bottom.
                if (direction == DivisionDirection.DIVISION_HORIZONTAL)
                    return StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.Start");
                else
                    return StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.Bottom");
            }
            return null;
        }

        private string getMiddleCell(DistributionFlags flags, DivisionDirection direction)
        {
            if ((flags & DistributionFlags.MIDDLE) != 0)
            {
                // The middle label is the same for every direction, so only the MIDDLE bit matters
                // here.
                return StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.Middle");
            }
            return null;
        }


        private string getLastCell(DistributionFlags flags, DivisionDirection direction)
        {
            if ((flags & DistributionFlags.LAST) != 0)
            {
                // Mirrors getFirstCell: a horizontal division gives End, and any other direction
                // gives Top.
                if (direction == DivisionDirection.DIVISION_HORIZONTAL)
                    return StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.End");
                else
                    return StringResourceManager.GetString("NestedGrid.DivisionRepeat.AdjustmentCells.Top");
            }
            return null;
        }

    }
}
