// Stand-in for the plug-in maker's error-report dialog (IDSUtils.General.ErrorReportDialog): shows
// the version, the message and the details of an exception, to be copied into a report.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IDSUtils.General
{
    public class ErrorReportDialog : Form
    {
        private readonly string reportAddress;

        public ErrorReportDialog(string reportAddress) : this(false, reportAddress) { }

        public ErrorReportDialog(bool topMost, string reportAddress)
        {
            this.reportAddress = reportAddress;
            TopMost = topMost;
        }

        public void ShowErrorReportDialog(string version, Exception exception, string title)
        {
            string report = "Version: " + version + Environment.NewLine
                + (string.IsNullOrEmpty(reportAddress) ? "" : "Send to: " + reportAddress + Environment.NewLine)
                + exception;
            Text = title;
            ClientSize = new Size(520, 320);
            var details = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = report };
            var close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(details);
            Controls.Add(close);
            AcceptButton = close;
            ShowDialog();
        }
    }
}
