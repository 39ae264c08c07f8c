/*
 * Modal prompt for a whole number: HeaderText is the question and the DigitTextBox holds the
 * number. The two buttons set DialogResult and hide the form rather than dispose it, so Value can
 * still be read after ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using de.allalia.Libraries.Components.Textbox;

namespace de.allalia.Framework.Components.Forms
{
    /// <summary>
    /// Asks for a whole number under the question HeaderText. Übernehmen closes with OK, Abbruch
    /// with Abort; Value is the number typed.
    /// </summary>
    public class DigitInputForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btCommit;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lHeader;
        private DigitTextBox dtbValue;

        public string HeaderText
        {
            get { return lHeader.Text; }
            set { lHeader.Text = value; }
        }

        public int Value
        {
            get { return dtbValue.Value; }
            set { dtbValue.Value = value; }
        }

        public Color DesktopColor
        {
            set { BackColor = value; }
        }

        public Color ButtonColor
        {
            set
            {
                this.btCancel.BackColor = value;
                this.btCommit.BackColor = value;
            }
        }

        public DigitInputForm()
        {
            InitializeComponent();
        }

        private void Commit_Click(object sender, System.EventArgs e)
        {
            // Enter also lands here, because Übernehmen is the AcceptButton.
            DialogResult = DialogResult.OK;
            Visible = false;
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            // Callers see Abort, not Cancel, when the user gives up.
            Visible = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Selecting the preset number lets the first keystroke replace it.
            dtbValue.Focus();
            dtbValue.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MaxLength 9 keeps the entry to nine characters, and nine digits stay below int.MaxValue
        /// (2,147,483,647).
        /// </summary>
        private void InitializeComponent()
        {
            this.btCommit = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lHeader = new System.Windows.Forms.Label();
            this.dtbValue = new DigitTextBox();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.Location = new System.Drawing.Point(8, 8);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(320, 20);
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtbValue
            // 
            this.dtbValue.Location = new System.Drawing.Point(8, 34);
            this.dtbValue.MaxLength = 9;
            this.dtbValue.Name = "dtbValue";
            this.dtbValue.Size = new System.Drawing.Size(100, 20);
            this.dtbValue.TabIndex = 0;
            this.dtbValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btCommit
            // 
            this.btCommit.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCommit.Location = new System.Drawing.Point(122, 32);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new System.Drawing.Size(100, 24);
            this.btCommit.TabIndex = 1;
            this.btCommit.Text = "Ü&bernehmen";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.Click += new System.EventHandler(this.Commit_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(228, 32);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(100, 24);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "&Abbruch";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // DigitInputForm
            // 
            this.AcceptButton = this.btCommit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(336, 64);
            this.ControlBox = false;
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.dtbValue);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btCommit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DigitInputForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eingabe erforderlich";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
