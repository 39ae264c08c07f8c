/*
 * Edits the four settings that DTAUSExport.CreateExport reads: pay-reason template, receiver name,
 * bank code and account number. The constructor loads them from DBAccess.Settings into the text
 * boxes. The placeholder menu inserts [VEREINSNR], [DATUM] or [NUMMER] tokens into the pay-reason
 * text, and the export replaces them for each club. Export_Click checks the inputs, writes them
 * back and closes with OK; Cancel_Click closes with Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    public class DTAUSSettingDialog : Form
	{
		private Panel panel1;
		private readonly System.ComponentModel.Container components = null;
		private Button btExport;
		private Button btCancel;
		private TextBox tbPayReason;
		private MenuStrip menuPayReason;
		private ToolStripMenuItem ToolStripMenuItemPayReason;
		private ToolStripMenuItem VidToolStripMenuItem;
		private ToolStripMenuItem InvoiceDateToolStripMenuItem;
		private Label label1;
		private Label label2;
		private TextBox tbReceiverName;
		private Label label3;
		/// <summary>
		/// Its MaxLength of 8, together with the exact-length check in Export_Click, yields the
		/// eight characters the export writes as its bank code.
		/// </summary>
		private de.allalia.Libraries.Components.Textbox.DigitTextBox tbBlz;
		private de.allalia.Libraries.Components.Textbox.DigitTextBox tbKto;
		private Label label4;
		private ToolStripMenuItem InvoiceNumberToolStripMenuItem;

		public DTAUSSettingDialog()
		{
			InitializeComponent();
			btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			panel1.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			ToolStripMenuItemPayReason.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			menuPayReason.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			Icon = Icon.FromHandle(Resources.money.GetHicon());
			tbPayReason.Text = DBAccess.Settings.GetString("invoicePayReason");
			tbReceiverName.Text = DBAccess.Settings.GetString("invoiceReceiverName");
			tbBlz.Text = DBAccess.Settings.GetString("invoiceBlz");
			tbKto.Text = DBAccess.Settings.GetString("invoiceKonto");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			panel1 = new System.Windows.Forms.Panel();
			btExport = new System.Windows.Forms.Button();
			btCancel = new System.Windows.Forms.Button();
			tbPayReason = new System.Windows.Forms.TextBox();
			menuPayReason = new System.Windows.Forms.MenuStrip();
			ToolStripMenuItemPayReason = new System.Windows.Forms.ToolStripMenuItem();
			VidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			InvoiceDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			InvoiceNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			tbReceiverName = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			tbBlz = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
			tbKto = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
			label4 = new System.Windows.Forms.Label();
			panel1.SuspendLayout();
			menuPayReason.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			panel1.Controls.Add(btExport);
			panel1.Controls.Add(btCancel);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 176);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(713, 51);
			panel1.TabIndex = 4;
			// 
			// btExport
			// 
			btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btExport.Location = new System.Drawing.Point(454, 13);
			btExport.Name = "btExport";
			btExport.Size = new System.Drawing.Size(120, 29);
			btExport.TabIndex = 1;
			btExport.Text = "Exportieren";
			btExport.Click += new System.EventHandler(Export_Click);
			// 
			// btCancel
			// 
			btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btCancel.Location = new System.Drawing.Point(586, 13);
			btCancel.Name = "btCancel";
			btCancel.Size = new System.Drawing.Size(120, 29);
			btCancel.TabIndex = 0;
			btCancel.Text = "Abbrechen";
			btCancel.Click += new System.EventHandler(Cancel_Click);
			// 
			// tbPayReason
			// 
			tbPayReason.Location = new System.Drawing.Point(256, 12);
			tbPayReason.Name = "tbPayReason";
			tbPayReason.Size = new System.Drawing.Size(450, 22);
			tbPayReason.TabIndex = 31;
			// 
			// menuPayReason
			// 
			menuPayReason.BackColor = System.Drawing.Color.Red;
			menuPayReason.Dock = System.Windows.Forms.DockStyle.None;
			menuPayReason.ImageScalingSize = new System.Drawing.Size(20, 20);
			menuPayReason.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            ToolStripMenuItemPayReason});
			menuPayReason.Location = new System.Drawing.Point(258, 38);
			menuPayReason.Name = "menuPayReason";
			menuPayReason.Size = new System.Drawing.Size(163, 28);
			menuPayReason.TabIndex = 27;
			menuPayReason.Text = "menuStrip1";
			// 
			// ToolStripMenuItemPayReason
			// 
			ToolStripMenuItemPayReason.BackColor = System.Drawing.Color.Red;
			ToolStripMenuItemPayReason.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            VidToolStripMenuItem,
            InvoiceDateToolStripMenuItem,
            InvoiceNumberToolStripMenuItem});
			ToolStripMenuItemPayReason.Name = "ToolStripMenuItemPayReason";
			ToolStripMenuItemPayReason.Size = new System.Drawing.Size(155, 24);
			ToolStripMenuItemPayReason.Text = "Platzhalter einfügen";
			// 
			// VidToolStripMenuItem
			// 
			VidToolStripMenuItem.Name = "VidToolStripMenuItem";
			VidToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
			VidToolStripMenuItem.Text = "Vereinsnummer";
			VidToolStripMenuItem.Click += new System.EventHandler(VidToolStripMenuItem_Click);
			// 
			// InvoiceDateToolStripMenuItem
			// 
			InvoiceDateToolStripMenuItem.Name = "InvoiceDateToolStripMenuItem";
			InvoiceDateToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
			InvoiceDateToolStripMenuItem.Text = "Rechnungsdatum";
			InvoiceDateToolStripMenuItem.Click += new System.EventHandler(InvoiceDateToolStripMenuItem_Click);
			// 
			// InvoiceNumberToolStripMenuItem
			// 
			InvoiceNumberToolStripMenuItem.Name = "InvoiceNumberToolStripMenuItem";
			InvoiceNumberToolStripMenuItem.Size = new System.Drawing.Size(218, 26);
			InvoiceNumberToolStripMenuItem.Text = "Rechnungsnummer";
			InvoiceNumberToolStripMenuItem.Click += new System.EventHandler(InvoiceNumberToolStripMenuItem_Click);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(16, 15);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(254, 17);
			label1.TabIndex = 32;
			label1.Text = "Verwendungszweck (max. 27 Zeichen):";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(16, 89);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(234, 17);
			label2.TabIndex = 33;
			label2.Text = "Empfängername (max. 27 Zeichen):";
			// 
			// tbReceiverName
			// 
			tbReceiverName.Location = new System.Drawing.Point(256, 85);
			tbReceiverName.MaxLength = 27;
			tbReceiverName.Name = "tbReceiverName";
			tbReceiverName.Size = new System.Drawing.Size(450, 22);
			tbReceiverName.TabIndex = 34;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(16, 119);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(88, 17);
			label3.TabIndex = 35;
			label3.Text = "Bankleitzahl:";
			// 
			// tbBlz
			// 
			tbBlz.Digit = 0;
			tbBlz.Location = new System.Drawing.Point(256, 115);
			tbBlz.MaxLength = 8;
			tbBlz.Name = "tbBlz";
			tbBlz.Size = new System.Drawing.Size(198, 22);
			tbBlz.TabIndex = 36;
			tbBlz.Text = "0";
			tbBlz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbKto
			// 
			tbKto.Digit = 0;
			tbKto.Location = new System.Drawing.Point(256, 145);
			tbKto.MaxLength = 10;
			tbKto.Name = "tbKto";
			tbKto.Size = new System.Drawing.Size(198, 22);
			tbKto.TabIndex = 38;
			tbKto.Text = "0";
			tbKto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(16, 149);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(100, 17);
			label4.TabIndex = 37;
			label4.Text = "Kontonummer:";
			// 
			// DTAUSSettingDialog
			// 
			AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			BackColor = System.Drawing.Color.White;
			CancelButton = btCancel;
			ClientSize = new System.Drawing.Size(713, 227);
			Controls.Add(tbKto);
			Controls.Add(label4);
			Controls.Add(tbBlz);
			Controls.Add(label3);
			Controls.Add(tbReceiverName);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(tbPayReason);
			Controls.Add(menuPayReason);
			Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DTAUSSettingDialog";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "DTAUS-Einstellungen";
			panel1.ResumeLayout(false);
			menuPayReason.ResumeLayout(false);
			menuPayReason.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}

        #endregion

        private void Cancel_Click(object sender, EventArgs e)
		{
			// Sets the result to Abort before disposing, so the caller can tell a cancel apart
			// from a completed OK.
			DialogResult = DialogResult.Abort;
			Dispose();
		}

		private void Export_Click(object sender, EventArgs e)
		{
			// MaxLength already caps the bank code at eight, so this rejects only shorter input,
			// such as seven digits. Every check runs before any setting is written, so a failed
			// check saves nothing.
			if(tbBlz.Text.Length != 8)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die Bankleitzahl muss acht Stellen beinhalten.");
				return;	
			}

			if(tbPayReason.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie einen Text für den Verwendungszweck an.");
				return;	
			}

			if(tbKto.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie eine Kontonummer an.");
				return;					
			}

			if(tbReceiverName.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie eine Empfängernamen an.");
				return;					
			}

			// The pay-reason length is checked only after token replacement in the export, which
			// returns -1 when the result exceeds 27 characters. For example, the 11-character
			// "[VEREINSNR]" shrinks to "42" for club 42.
			DBAccess.Settings.SetString("invoicePayReason",tbPayReason.Text);
			DBAccess.Settings.SetString("invoiceReceiverName", tbReceiverName.Text);
			DBAccess.Settings.SetString("invoiceBlz", tbBlz.Text);
			DBAccess.Settings.SetString("invoiceKonto", tbKto.Text);

			DialogResult = DialogResult.OK;
			Dispose();
		}

		private void VidToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// String.Insert at the caret puts the token before any selected text without replacing
			// it; the other two token handlers work the same way.
			tbPayReason.Text = tbPayReason.Text.Insert(tbPayReason.SelectionStart, "[VEREINSNR]");			
		}

		private void InvoiceDateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tbPayReason.Text = tbPayReason.Text.Insert(tbPayReason.SelectionStart, "[DATUM]");			
		}

		private void InvoiceNumberToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tbPayReason.Text = tbPayReason.Text.Insert(tbPayReason.SelectionStart, "[NUMMER]");			
		}
	}
}
