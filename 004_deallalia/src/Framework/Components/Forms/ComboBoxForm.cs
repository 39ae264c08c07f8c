/*
 * A modal dialog that lets the user pick one object from a supplied list in a drop-down list.
 * Callers fill Values, may preselect Value and may set CheckValueDelegate, then call GetValue and
 * read Value afterwards. On commit the delegate acts as a validator, and a non-null message keeps
 * the dialog open. Cancel ends it with Abort.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace de.allalia.Framework.Components.Forms
{
    public class ComboBoxForm : System.Windows.Forms.Form
    {
        private ComboBoxForm_CheckValue checkValue;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btCommit;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ComboBox cbValues;

        public ComboBoxForm_CheckValue CheckValueDelegate
        {
            get { return checkValue; }
            set { checkValue = value; }
        }
        /// <summary>
        /// The getter returns a new array copy of the items. The setter replaces the whole list, so
        /// a null array throws in the foreach.
        /// </summary>
        public object[] Values
        {
            get
            {
                object[] all = new object[cbValues.Items.Count];
                for (int i = 0; i < cbValues.Items.Count; i++)
                    all[i] = cbValues.Items[i];
                return all;
            }
            set
            {
                cbValues.Items.Clear();
                foreach (object o in value)
                    cbValues.Items.Add(o);
            }
        }

        public object Value
        {
            get { return cbValues.SelectedItem; }
            set { cbValues.SelectedItem = value; }
        }

        public ComboBoxForm()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
        }

        private void Commit_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a modal form, so committing with no selection ends the
            // dialog with No.
            if (cbValues.SelectedItem == null)
            {
                DialogResult = DialogResult.No;
                return;
            }
            if (CheckValueDelegate != null)
            {
                // A null return accepts the item. Any other string is shown as an error, and the
                // dialog stays open for another choice.
                string msg = CheckValueDelegate(cbValues.SelectedItem);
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
            Visible = false;
        }

        /// <summary>
        /// Write-only; one colour is applied to both buttons.
        /// </summary>
        public Color ButtonColor
        {
            set
            {
                this.btCancel.BackColor = value;
                this.btCommit.BackColor = value;
            }
        }

        /// <summary>
        /// Shows the form modally and returns the result set by the button handlers: OK, No or
        /// Abort.
        /// </summary>
        public DialogResult GetValue(Form frm)
        {
            return ShowDialog();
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
            this.cbValues = new System.Windows.Forms.ComboBox();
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
            this.btCommit.TabIndex = 0;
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
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Abbruch";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // cbValues
            // 
            this.cbValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValues.FormattingEnabled = true;
            this.cbValues.Location = new System.Drawing.Point(8, 10);
            this.cbValues.Name = "cbValues";
            this.cbValues.Size = new System.Drawing.Size(313, 21);
            this.cbValues.TabIndex = 2;
            // 
            // ComboBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(542, 41);
            this.ControlBox = false;
            this.Controls.Add(this.cbValues);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btCommit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComboBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eingabe erforderlich";
            this.ResumeLayout(false);
        }
    }
}
