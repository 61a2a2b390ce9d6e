using System.Drawing;
using System.Windows.Forms;

namespace RenmeFen.CivilStationOffsetTools.Licensing
{
    /// <summary>
    /// The licensing dialog: shows the stored licence key and lets the user enter another. OK stores
    /// the key; Cancel leaves it as it was. The key is verified by the caller afterwards.
    /// </summary>
    public class FormLicensing : Form
    {
        private readonly CivilStationOffsetProperties properties;
        private readonly TextBox licenseKey = new TextBox { Name = "licenseKey", Width = 360 };

        public FormLicensing(CivilStationOffsetProperties properties)
        {
            this.properties = properties;

            Text = "Licence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 110);
            licenseKey.Text = properties.getProperty(StringResources.bk(-1752774725));

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => this.properties.setProperty(StringResources.bk(-1752774725), licenseKey.Text.Trim());

            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10) };
            layout.Controls.Add(new Label { Text = "Licence key:", AutoSize = true });
            layout.Controls.Add(licenseKey);
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
