/*
 * Dialog that asks for the target folder and the file name pattern of a multi-file PDF print. Both
 * are stored in the project settings under the two keys the caller passes. The constructor fills
 * the boxes from those settings, and Commit_Click checks the input and writes it back. The caller
 * learns the outcome from DialogResult.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing
{
    /// <summary>
    /// Asks where the PDF files of a multi-file print go: the folder and the file name pattern
    /// (for clubs %i = club number, %n = club name). On OK both are stored in the project
    /// settings under the keys given, where the print code reads them back.
    /// </summary>
    public class MultiPDFSaveDialog : Form
    {
        /// <summary>
        /// What one file holds, and so which placeholders the pattern offers.
        /// </summary>
        public enum MultiType { Club }

        /// <summary>
        /// Settings keys chosen by the caller. The constructor reads from these keys and
        /// Commit_Click writes to them.
        /// </summary>
        private readonly string formatKey;
        private readonly string pathKey;

        private Label lPath;
        private TextBox tbPath;
        private Button btBrowse;
        private Label lFormat;
        private TextBox tbFormat;
        private Label lHint;
        private Button btCommit;
        private Button btCancel;

        public MultiPDFSaveDialog(string formatKey, string defaultFormat, string pathKey, MultiType type)
        {
            this.formatKey = formatKey;
            this.pathKey = pathKey;
            InitializeComponent();
            // The hint text depends on the type. With Club it lists the %i and %n placeholders.
            if (type == MultiType.Club)
                lHint.Text = "%i = Vereinsnummer, %n = Vereinsname";
            // A pattern that has never been stored falls back to the caller's default.
            tbFormat.Text = DBAccess.Settings.GetString(formatKey, defaultFormat);
            // Without a stored folder, the desktop is offered.
            tbPath.Text = DBAccess.Settings.GetString(pathKey, Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog { SelectedPath = tbPath.Text })
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                    tbPath.Text = fbd.SelectedPath;
            }
        }

        private void Commit_Click(object sender, EventArgs e)
        {
            // A folder that is empty or does not exist keeps the dialog open, and nothing is
            // saved.
            if (tbPath.Text.Length == 0 || !Directory.Exists(tbPath.Text))
            {
                ModuleContext.Instance.MessageBoxes.ShowWarning("Bitte wählen Sie einen vorhandenen Ordner aus.");
                return;
            }
            if (tbFormat.Text.Trim().Length == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowWarning("Bitte geben Sie einen Dateinamen an.");
                return;
            }
            // The pattern is stored trimmed, while the folder is stored exactly as typed.
            DBAccess.Settings.SetString(formatKey, tbFormat.Text.Trim());
            DBAccess.Settings.SetString(pathKey, tbPath.Text);
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lPath = new Label();
            this.tbPath = new TextBox();
            this.btBrowse = new Button();
            this.lFormat = new Label();
            this.tbFormat = new TextBox();
            this.lHint = new Label();
            this.btCommit = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // lPath
            // 
            this.lPath.Location = new Point(12, 15);
            this.lPath.Name = "lPath";
            this.lPath.Size = new Size(90, 20);
            this.lPath.Text = "Speicherort:";
            // 
            // tbPath
            // 
            this.tbPath.Location = new Point(108, 12);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new Size(300, 20);
            this.tbPath.TabIndex = 0;
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new Point(414, 10);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new Size(30, 23);
            this.btBrowse.TabIndex = 1;
            this.btBrowse.Text = "...";
            this.btBrowse.Click += new EventHandler(this.Browse_Click);
            // 
            // lFormat
            // 
            this.lFormat.Location = new Point(12, 45);
            this.lFormat.Name = "lFormat";
            this.lFormat.Size = new Size(90, 20);
            this.lFormat.Text = "Dateiname:";
            // 
            // tbFormat
            // 
            this.tbFormat.Location = new Point(108, 42);
            this.tbFormat.Name = "tbFormat";
            this.tbFormat.Size = new Size(300, 20);
            this.tbFormat.TabIndex = 2;
            // 
            // lHint
            // 
            this.lHint.Location = new Point(108, 66);
            this.lHint.Name = "lHint";
            this.lHint.Size = new Size(300, 20);
            // 
            // btCommit
            // 
            this.btCommit.BackColor = Color.FromArgb(192, 255, 192);
            this.btCommit.FlatStyle = FlatStyle.Flat;
            this.btCommit.Location = new Point(238, 94);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new Size(100, 24);
            this.btCommit.TabIndex = 3;
            this.btCommit.Text = "&Speichern";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.Click += new EventHandler(this.Commit_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = Color.FromArgb(192, 255, 192);
            this.btCancel.FlatStyle = FlatStyle.Flat;
            this.btCancel.Location = new Point(344, 94);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(100, 24);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "&Abbruch";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // MultiPDFSaveDialog
            // 
            this.AcceptButton = this.btCommit;
            this.BackColor = Color.White;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(456, 130);
            this.Controls.Add(this.lPath);
            this.Controls.Add(this.tbPath);
            this.Controls.Add(this.btBrowse);
            this.Controls.Add(this.lFormat);
            this.Controls.Add(this.tbFormat);
            this.Controls.Add(this.lHint);
            this.Controls.Add(this.btCommit);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiPDFSaveDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PDF-Dateien speichern";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
