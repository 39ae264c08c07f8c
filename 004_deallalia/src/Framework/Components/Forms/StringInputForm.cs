/*
 * Prompt for one line of text that an optional callback checks before the dialog accepts it.
 * Commit_Click runs the check and shows its message in an error box. It relies on DialogResult
 * already being set to end the modal loop with No or OK. GetString is the entry point that shows
 * the dialog with the current text selected.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace de.allalia.Framework.Components.Forms
{
    /// <summary>
    /// Asks for one line of text; the window title is the question. Like ComboBoxForm, a text the
    /// check rejects closes the dialog with No (so the caller can ask again), Abbruch closes it
    /// with Abort and an accepted text with OK.
    /// </summary>
    public class StringInputForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null means every text is accepted.
        /// </summary>
        private StringInputForm_CheckString checkString;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btCommit;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.TextBox tbValue;

        public StringInputForm_CheckString CheckStringDelegate
        {
            get { return checkString; }
            set { checkString = value; }
        }

        public string Value
        {
            get { return tbValue.Text; }
            set { tbValue.Text = value; }
        }

        public StringInputForm()
        {
            InitializeComponent();
        }

        private void Commit_Click(object sender, System.EventArgs e)
        {
            // Set before the check: once the message box for a rejected text is closed, returning
            // with No still ends ShowDialog, and an accepted text overwrites it with OK.
            DialogResult = DialogResult.No;
            if (CheckStringDelegate != null)
            {
                // The check returns null to accept the text; any other string is shown as the
                // error.
                string msg = CheckStringDelegate(tbValue.Text);
                if (msg != null)
                {
                    MessageBox.Show(Owner, msg, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Visible = false;
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            // As in DigitInputForm, the form is hidden, not disposed, so Value stays readable
            // after the dialog ends.
            Visible = false;
        }

        public Color ButtonColor
        {
            set
            {
                this.btCancel.BackColor = value;
                this.btCommit.BackColor = value;
            }
        }

        public DialogResult GetString(IWin32Window owner)
        {
            // Selecting first lets the user type over a preset Value at once.
            tbValue.SelectAll();
            return ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btCommit = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btCommit
            // 
            this.btCommit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btCommit.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCommit.Location = new System.Drawing.Point(328, 8);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new System.Drawing.Size(100, 24);
            this.btCommit.TabIndex = 1;
            this.btCommit.Text = "Ü&bernehmen";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.Click += new System.EventHandler(this.Commit_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(434, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(100, 24);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "&Abbruch";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(8, 10);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(313, 20);
            this.tbValue.TabIndex = 0;
            // 
            // StringInputForm
            // 
            this.AcceptButton = this.btCommit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(542, 41);
            this.ControlBox = false;
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btCommit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StringInputForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eingabe erforderlich";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
