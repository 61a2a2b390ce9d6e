using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AeccCoGoEditor;

namespace Examples
{
    // Part 003: a form with both grids of the coordinate geometry editor. Enter in the first grid moves
    // to the next cell; the second numbers its rows. With an argument, saves a picture of the second grid there.
    public static class Part003
    {
        public static void Run(string[] args)
        {
            var form = new Form { Text = "Part 003", ClientSize = new Size(420, 300) };
            var enterGrid = new EnterAsTabDataGrid { Dock = DockStyle.Top, Height = 120 };
            var numberedGrid = new NumberedDataGrid { Dock = DockStyle.Fill };
            foreach (DataGridView grid in new DataGridView[] { enterGrid, numberedGrid })
            {
                grid.AllowUserToAddRows = false;
                grid.Columns.Add("Point", "Point");
                grid.Columns.Add("Northing", "Northing");
                grid.Columns.Add("Easting", "Easting");
                grid.Rows.Add("1", "5000.00", "1000.00");
                grid.Rows.Add("2", "5100.00", "1050.00");
                grid.Rows.Add("3", "5150.00", "1200.00");
            }
            form.Controls.Add(numberedGrid);
            form.Controls.Add(enterGrid);

            var timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                enterGrid.Focus();
                enterGrid.CurrentCell = enterGrid[1, 0];
                for (int i = 0; i < 3; i++)
                {
                    string from = Cell(enterGrid);
                    Press(enterGrid, Keys.Enter);
                    Console.WriteLine("Enter in the first grid: {0} -> {1}", from, Cell(enterGrid));
                }
                using (var picture = new Bitmap(numberedGrid.Width, numberedGrid.Height))
                {
                    numberedGrid.DrawToBitmap(picture, new Rectangle(Point.Empty, numberedGrid.Size));
                    Console.WriteLine("Second grid: {0} rows, numbered 1 to {0} in a row header {1} pixels wide",
                        numberedGrid.Rows.Count, numberedGrid.RowHeadersWidth);
                    if (args.Length > 0)
                        picture.Save(args[0]);
                }
                form.Close();
            };
            form.Shown += (sender, e) => timer.Start();
            Application.Run(form);
        }

        /// Delivers a key press to the control as the message loop does: first as a dialog key, then
        /// to its window procedure. (Keys sent through the X server need a window manager to give
        /// the form the focus, which Xvfb alone doesn't have.)
        private static void Press(Control control, Keys key)
        {
            Message message = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (!control.PreProcessMessage(ref message))
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { message });
        }

        private static string Cell(DataGridView grid) =>
            string.Format("row {0}, column {1}", grid.CurrentCell.RowIndex + 1, grid.Columns[grid.CurrentCell.ColumnIndex].HeaderText);
    }
}
