/*
 * Builds an info window in code and fills it once, at construction, from ModuleContext.Instance
 * and the licence held by LicenceHost. The constructor lays out a logo on the left, a bold name
 * line above a read-only text box on the right, and a close button along the bottom, then calls
 * FillInfo. The text lists the version and development period, followed by the licence fields or a
 * note that no licence is loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.help
{
    /// <summary>
    /// Info-Dialog der Anwendung: Programmname, Version, Entwicklungszeitraum und die Daten der
    /// verwendeten Lizenz.
    /// </summary>
    public class InfoDialog : Form
    {
        private readonly PictureBox pbLogo;
        private readonly Label lApplication;
        private readonly TextBox tbInfo;
        private readonly Button btClose;

        public InfoDialog()
        {
            this.pbLogo = new PictureBox { Dock = DockStyle.Left, Width = 96, SizeMode = PictureBoxSizeMode.Zoom };
            this.lApplication = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            this.tbInfo = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = Color.White };
            this.btClose = new Button { Dock = DockStyle.Bottom, Height = 28, Text = "Schließen", DialogResult = DialogResult.OK };

            // The text box is added before the label because docked controls are laid out in
            // reverse order of addition: the Top label claims its strip first and the Fill box
            // takes what is left. For the same reason the Bottom button, added last to the form,
            // spans the full width under both the logo and the panel.
            Panel pRight = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            pRight.Controls.Add(this.tbInfo);
            pRight.Controls.Add(this.lApplication);
            this.Controls.Add(pRight);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.btClose);

            this.Text = "Info";
            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new Size(480, 280);
            // Enter and Escape both close the dialog through the same button, whose DialogResult
            // is OK.
            this.AcceptButton = this.btClose;
            this.CancelButton = this.btClose;

            this.FillInfo();
        }

        private void FillInfo()
        {
            ModuleContext context = ModuleContext.Instance;
            this.pbLogo.Image = context.Image;
            this.lApplication.Text = context.ApplicationName;

            string info = "Version " + context.ApplicationFullVersion + "\r\n"
                        + "Entwicklung " + context.ApplicationDevPeriod + "\r\n\r\n";

            LicenceFile licence = LicenceHost.CurrentLicence;
            // Without a loaded licence, the text ends with a single line saying so, after the
            // version block.
            if (licence != null)
            {
                info += "Lizenz: " + licence.LicenceTypeName + "\r\n"
                      + "Lizenznehmer: " + licence.Licensee + "\r\n"
                      + "Name: " + licence.Name + "\r\n"
                      + "Nummer(n): " + licence.NumberString + "\r\n";
            }
            else
            {
                info += "Keine Lizenz geladen";
            }
            this.tbInfo.Text = info;
        }
    }
}
