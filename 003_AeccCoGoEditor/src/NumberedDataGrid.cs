/*
 * Draws one-based row numbers in the row headers of the Enter-as-Tab grid and widens the header
 * column whenever a number would not fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AeccCoGoEditor
{
    public class NumberedDataGrid : EnterAsTabDataGrid
    {
        public NumberedDataGrid()
        {
        }
        protected override void OnRowPostPaint(System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            // RowIndex starts at 0, so the first row shows "1".
            string lineNumber = checked((e.RowIndex + 1).ToString());
            SizeF size = e.Graphics.MeasureString(lineNumber, Font);
            // The header only grows, never shrinks. Text measuring 30 px needs 50 px, so a 41 px
            // header becomes 50.
            if (RowHeadersWidth < (int)System.Math.Round((double)(size.Width + 20f)))
            {
                RowHeadersWidth = (int)System.Math.Round((double)(size.Width + 20f));
            }
            Brush b = SystemBrushes.ControlText;
            // The number is drawn 15 px right of the row's left edge and centred vertically within
            // the row.
            e.Graphics.DrawString(lineNumber, Font, b, (float)checked(e.RowBounds.Location.X + 15), (float)e.RowBounds.Location.Y + (e.RowBounds.Height - size.Height) / 2f);
            base.OnRowPostPaint(e);
        }
    }
}
