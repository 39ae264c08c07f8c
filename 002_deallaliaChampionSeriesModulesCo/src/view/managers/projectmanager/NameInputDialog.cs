/*
 * Modal single-line input dialog that returns the typed text, or null when cancelled; Enter and
 * Escape act as its OK and Cancel buttons.
 */
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager
{
    /// <summary> Fragt einen Namen (z.B. den Titel einer Meisterschaft) ab. </summary>
    public class NameInputDialog : Form
    {
        private readonly TextBox tbName;
        private readonly Button btOK;
        private readonly Button btCancel;

        public NameInputDialog()
        {
            this.tbName = new TextBox { Name = "tbName", Location = new Point(12, 14), Width = 360 };
            // Each button carries a DialogResult, so a click ends ShowDialog with that result
            // without a click handler.
            this.btOK = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(196, 48), Size = new Size(84, 26) };
            this.btCancel = new Button { Name = "btCancel", Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(288, 48), Size = new Size(84, 26) };
            this.Controls.AddRange(new Control[] { this.tbName, this.btOK, this.btCancel });
            this.ClientSize = new Size(386, 86);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
        }

        /// <summary>
        /// Zeigt den Dialog mit dem Vorgabewert; liefert den eingegebenen Namen, bei Abbruch null.
        /// </summary>
        public string GetName(IWin32Window owner, string title, string defaultName)
        {
            this.Text = title;
            this.tbName.Text = defaultName ?? "";
            // Selecting the default lets the first keystroke replace it.
            this.tbName.SelectAll();
            DialogResult result = this.ShowDialog(owner);
            // The text is read before Dispose. It is not trimmed and may be empty even after OK.
            string name = this.tbName.Text;
            // The form disposes itself, so each instance serves only one GetName call.
            this.Dispose();
            return result == DialogResult.OK ? name : null;
        }
    }
}
