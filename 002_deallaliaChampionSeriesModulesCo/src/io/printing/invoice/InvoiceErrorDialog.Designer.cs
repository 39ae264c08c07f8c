using System.ComponentModel;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    partial class InvoiceErrorDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pNavigation;
        private Button btContinue;
        private Button btCancel;
        private Panel pText;
        private DataGridView dgvErrors;
        private DataGridViewTextBoxColumn cContest;
        private DataGridViewTextBoxColumn cSingle;
        private DataGridViewTextBoxColumn cTeam;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode f√ºr die Designerunterst√ºtzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge√§ndert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceErrorDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pNavigation = new System.Windows.Forms.Panel();
            this.btContinue = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pText = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvErrors = new System.Windows.Forms.DataGridView();
            this.cContest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSingle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTeam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pNavigation.SuspendLayout();
            this.pText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // pNavigation
            // 
            this.pNavigation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pNavigation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNavigation.Controls.Add(this.btContinue);
            this.pNavigation.Controls.Add(this.btCancel);
            this.pNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNavigation.Location = new System.Drawing.Point(0, 393);
            this.pNavigation.Name = "pNavigation";
            this.pNavigation.Size = new System.Drawing.Size(476, 43);
            this.pNavigation.TabIndex = 0;
            // 
            // btContinue
            // 
            this.btContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btContinue.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btContinue.Location = new System.Drawing.Point(242, 6);
            this.btContinue.Name = "btContinue";
            this.btContinue.Size = new System.Drawing.Size(110, 29);
            this.btContinue.TabIndex = 0;
            this.btContinue.Text = "&Weiter";
            this.btContinue.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(358, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(110, 29);
            this.btCancel.TabIndex = 0;
            this.btCancel.Text = "&Abbruch";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // pText
            // 
            this.pText.BackColor = System.Drawing.Color.White;
            this.pText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pText.Controls.Add(this.label1);
            this.pText.Dock = System.Windows.Forms.DockStyle.Top;
            this.pText.Location = new System.Drawing.Point(0, 0);
            this.pText.Name = "pText";
            this.pText.Size = new System.Drawing.Size(476, 107);
            this.pText.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.label1.Size = new System.Drawing.Size(474, 105);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // dgvErrors
            // 
            this.dgvErrors.AllowUserToAddRows = false;
            this.dgvErrors.AllowUserToDeleteRows = false;
            this.dgvErrors.AllowUserToResizeRows = false;
            this.dgvErrors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvErrors.BackgroundColor = System.Drawing.Color.White;
            this.dgvErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErrors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cContest,
            this.cSingle,
            this.cTeam});
            this.dgvErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErrors.GridColor = System.Drawing.Color.DarkGray;
            this.dgvErrors.Location = new System.Drawing.Point(0, 107);
            this.dgvErrors.MultiSelect = false;
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.ReadOnly = true;
            this.dgvErrors.RowHeadersVisible = false;
            this.dgvErrors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErrors.Size = new System.Drawing.Size(476, 286);
            this.dgvErrors.TabIndex = 1;
            // 
            // cContest
            // 
            this.cContest.HeaderText = "Wettkampf";
            this.cContest.Name = "cContest";
            this.cContest.ReadOnly = true;
            // 
            // cSingle
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cSingle.DefaultCellStyle = dataGridViewCellStyle1;
            this.cSingle.HeaderText = "Einzel";
            this.cSingle.Name = "cSingle";
            this.cSingle.ReadOnly = true;
            // 
            // cTeam
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cTeam.DefaultCellStyle = dataGridViewCellStyle2;
            this.cTeam.HeaderText = "Mannschaft";
            this.cTeam.Name = "cTeam";
            this.cTeam.ReadOnly = true;
            // 
            // InvoiceErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 436);
            this.ControlBox = false;
            this.Controls.Add(this.dgvErrors);
            this.Controls.Add(this.pText);
            this.Controls.Add(this.pNavigation);
            this.Name = "InvoiceErrorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Drucken fortsetzen?";
            this.TopMost = true;
            this.pNavigation.ResumeLayout(false);
            this.pText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
