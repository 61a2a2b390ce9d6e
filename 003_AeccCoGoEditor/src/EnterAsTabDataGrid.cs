/*
 * Makes Return act like Tab in a DataGridView by catching it on two paths: the dialog-key path and
 * the grid's own key path. Any other key goes to the base handlers.
 */
using System.Windows.Forms;

namespace AeccCoGoEditor
{
    public class EnterAsTabDataGrid : System.Windows.Forms.DataGridView
    {
        public EnterAsTabDataGrid()
        {
        }

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            // Masking with KeyCode drops the modifier bits, so Shift+Enter also counts as Return.
            // The full keyData is still passed on, so it moves backward as Shift+Tab would.
            System.Windows.Forms.Keys key = keyData & System.Windows.Forms.Keys.KeyCode;
            if (key == System.Windows.Forms.Keys.Return)
            {
                return ProcessTabKey(keyData);
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                return ProcessTabKey(e.KeyData);
            }
            return base.ProcessDataGridViewKey(e);
        }
    }
}
