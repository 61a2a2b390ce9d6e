using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The licence-agreement dialog: shows the agreement kept in the plug-in folder (EULA.txt) and
/// closes with DialogResult Yes when accepted, No when declined.
/// </summary>
public class FormEULA : Form
{
    public FormEULA(string pluginFolder)
    {
        Text = "Licence agreement";
        StartPosition = FormStartPosition.CenterScreen;
        ClientSize = new Size(560, 400);

        string eulaPath = Path.Combine(pluginFolder, "EULA.txt");
        var agreement = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical,
            Dock = DockStyle.Fill,
            Text = File.Exists(eulaPath) ? File.ReadAllText(eulaPath) : string.Empty
        };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.Add(new Button { Text = "Decline", DialogResult = DialogResult.No });
        buttons.Controls.Add(new Button { Text = "Accept", DialogResult = DialogResult.Yes });

        Controls.Add(agreement);
        Controls.Add(buttons);
    }
}
