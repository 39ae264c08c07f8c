/*
 * A Windows Forms dialog collects the settings for a SEPA direct-debit export: pay reason,
 * receiver name, BIC, IBAN, collection date and creditor identifier. It prefills them from stored
 * settings and saves them back when the user exports. After passing its checks, the dialog stores
 * a SEPAExport snapshot of the fields, which is exposed through SepaExport.
 * SEPAExport.CreateExport turns a list of invoices into a pain.008 direct-debit XML file and a
 * text log beside it. It also numbers the invoices from the stored invoice number and fills the
 * pay-reason placeholders per invoice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using de.allalia.ChampionSeries.Framework.Objects.accounting;
using System.Globalization;
using Subsembly.Sepa;
using System.Text;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
	/// <summary>
	/// Zusammenfassung für SEPASettingDialog.
	/// </summary>
	public class SEPASettingDialog : Form
	{
		private Panel panel1;
		private readonly Container components;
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
        private Label label4;
        private ComboBox sequenceTypeComboBox;
        private Label label5;
        private DateTimePicker dateTimePicker1;
        private Label label6;
        private ToolStripMenuItem InvoiceNumberToolStripMenuItem;
        private TextBox tbBIC;
        private TextBox tbIBAN;
        private TextBox tbCreditorIdentifier;
        private Label label7;

        /// <summary>
        /// Stays unset until Export_Click passes its checks, so a cancelled dialog leaves it as it
        /// was.
        /// </summary>
        private SEPAExport sepaExport;

        internal SEPAExport SepaExport
        {
            get { return sepaExport; }
            set { sepaExport = value; }
        }

		/// <summary>
		/// Applies the shared module colour to the panel, buttons and menu, then loads each field
		/// from settings.
		/// </summary>
		public SEPASettingDialog()
		{

			InitializeComponent();

			btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			panel1.BackColor   = ModuleContext.Instance.ColorControl.BackColor;
            ToolStripMenuItemPayReason.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            menuPayReason.BackColor = ModuleContext.Instance.ColorControl.BackColor;

			// initialize dialog

			this.Icon = System.Drawing.Icon.FromHandle(Properties.Resources.money.GetHicon());
			this.tbPayReason.Text = DBAccess.Settings.GetString("invoicePayReason");
            this.tbReceiverName.Text = DBAccess.Settings.GetString("invoiceReceiverName");
            // The BIC is kept under "invoiceBlz" and the IBAN under "invoiceKonto"; Export_Click
            // writes the same keys, so both places must change together.
            this.tbBIC.Text = DBAccess.Settings.GetString("invoiceBlz");
            this.tbIBAN.Text = DBAccess.Settings.GetString("invoiceKonto");
          	// The stored date is read back in the same dd.MM.yyyy form it is saved in. The default
          	// is today's date written in that same form.
          	this.dateTimePicker1.Value = DateTime.ParseExact(DBAccess.Settings.GetString("invoiceRequestedCollectionDate", DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)), "dd.MM.yyyy", CultureInfo.InvariantCulture);
            this.tbCreditorIdentifier.Text = DBAccess.Settings.GetString("invoiceCreditorIdentifier");

		}

		/// <summary>
		/// Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btExport = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.tbPayReason = new System.Windows.Forms.TextBox();
			this.menuPayReason = new System.Windows.Forms.MenuStrip();
			this.ToolStripMenuItemPayReason = new System.Windows.Forms.ToolStripMenuItem();
			this.VidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.InvoiceDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.InvoiceNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbReceiverName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.sequenceTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.tbBIC = new System.Windows.Forms.TextBox();
			this.tbIBAN = new System.Windows.Forms.TextBox();
			this.tbCreditorIdentifier = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.menuPayReason.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.panel1.Controls.Add(this.btExport);
			this.panel1.Controls.Add(this.btCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 235);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 44);
			this.panel1.TabIndex = 8;
			// 
			// btExport
			// 
			this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btExport.Location = new System.Drawing.Point(378, 11);
			this.btExport.Name = "btExport";
			this.btExport.Size = new System.Drawing.Size(100, 25);
			this.btExport.TabIndex = 0;
			this.btExport.Text = "Exportieren";
			this.btExport.Click += new System.EventHandler(this.Export_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCancel.Location = new System.Drawing.Point(488, 11);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(100, 25);
			this.btCancel.TabIndex = 1;
			this.btCancel.Text = "Abbrechen";
			this.btCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// tbPayReason
			// 
			this.tbPayReason.Location = new System.Drawing.Point(213, 10);
			this.tbPayReason.Name = "tbPayReason";
			this.tbPayReason.Size = new System.Drawing.Size(375, 20);
			this.tbPayReason.TabIndex = 0;
			// 
			// menuPayReason
			// 
			this.menuPayReason.BackColor = System.Drawing.Color.Red;
			this.menuPayReason.Dock = System.Windows.Forms.DockStyle.None;
			this.menuPayReason.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemPayReason});
			this.menuPayReason.Location = new System.Drawing.Point(215, 33);
			this.menuPayReason.Name = "menuPayReason";
			this.menuPayReason.Size = new System.Drawing.Size(132, 24);
			this.menuPayReason.TabIndex = 1;
			this.menuPayReason.Text = "menuStrip1";
			// 
			// ToolStripMenuItemPayReason
			// 
			this.ToolStripMenuItemPayReason.BackColor = System.Drawing.Color.Red;
			this.ToolStripMenuItemPayReason.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VidToolStripMenuItem,
            this.InvoiceDateToolStripMenuItem,
            this.InvoiceNumberToolStripMenuItem});
			this.ToolStripMenuItemPayReason.Name = "ToolStripMenuItemPayReason";
			this.ToolStripMenuItemPayReason.Size = new System.Drawing.Size(124, 20);
			this.ToolStripMenuItemPayReason.Text = "Platzhalter einfügen";
			// 
			// VidToolStripMenuItem
			// 
			this.VidToolStripMenuItem.Name = "VidToolStripMenuItem";
			this.VidToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.VidToolStripMenuItem.Text = "Vereinsnummer";
			this.VidToolStripMenuItem.Click += new System.EventHandler(this.VidToolStripMenuItem_Click);
			// 
			// InvoiceDateToolStripMenuItem
			// 
			this.InvoiceDateToolStripMenuItem.Name = "InvoiceDateToolStripMenuItem";
			this.InvoiceDateToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.InvoiceDateToolStripMenuItem.Text = "Rechnungsdatum";
			this.InvoiceDateToolStripMenuItem.Click += new System.EventHandler(this.InvoiceDateToolStripMenuItem_Click);
			// 
			// InvoiceNumberToolStripMenuItem
			// 
			this.InvoiceNumberToolStripMenuItem.Name = "InvoiceNumberToolStripMenuItem";
			this.InvoiceNumberToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.InvoiceNumberToolStripMenuItem.Text = "Rechnungsnummer";
			this.InvoiceNumberToolStripMenuItem.Click += new System.EventHandler(this.InvoiceNumberToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 13);
			this.label1.TabIndex = 32;
			this.label1.Text = "Verwendungszweck:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 13);
			this.label2.TabIndex = 33;
			this.label2.Text = "Empfängername:";
			// 
			// tbReceiverName
			// 
			this.tbReceiverName.Location = new System.Drawing.Point(213, 69);
			this.tbReceiverName.MaxLength = 27;
			this.tbReceiverName.Name = "tbReceiverName";
			this.tbReceiverName.Size = new System.Drawing.Size(375, 20);
			this.tbReceiverName.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 98);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 13);
			this.label3.TabIndex = 35;
			this.label3.Text = "BIC:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 124);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 13);
			this.label4.TabIndex = 37;
			this.label4.Text = "IBAN:";
			// 
			// sequenceTypeComboBox
			// 
			this.sequenceTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sequenceTypeComboBox.FormattingEnabled = true;
			this.sequenceTypeComboBox.Items.AddRange(new object[] {
            "Einmalige Lastschrift (OOFF)",
            "Erstmalige Lastschrift (FRST)",
            "Wiederholte Lastschrift (RCUR)",
            "Letztmalige Lastschrift (FNAL)"});
			this.sequenceTypeComboBox.Location = new System.Drawing.Point(213, 199);
			this.sequenceTypeComboBox.Name = "sequenceTypeComboBox";
			this.sequenceTypeComboBox.Size = new System.Drawing.Size(247, 21);
			this.sequenceTypeComboBox.TabIndex = 7;
			this.sequenceTypeComboBox.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 207);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 13);
			this.label5.TabIndex = 40;
			this.label5.Text = "Sequenztyp:";
			this.label5.Visible = false;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(213, 147);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(247, 20);
			this.dateTimePicker1.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 151);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 13);
			this.label6.TabIndex = 42;
			this.label6.Text = "Einzugsdatum:";
			// 
			// tbBIC
			// 
			this.tbBIC.Location = new System.Drawing.Point(213, 95);
			this.tbBIC.Name = "tbBIC";
			this.tbBIC.Size = new System.Drawing.Size(375, 20);
			this.tbBIC.TabIndex = 3;
			// 
			// tbIBAN
			// 
			this.tbIBAN.Location = new System.Drawing.Point(213, 121);
			this.tbIBAN.Name = "tbIBAN";
			this.tbIBAN.Size = new System.Drawing.Size(375, 20);
			this.tbIBAN.TabIndex = 4;
			// 
			// tbCreditorIdentifier
			// 
			this.tbCreditorIdentifier.Location = new System.Drawing.Point(213, 173);
			this.tbCreditorIdentifier.Name = "tbCreditorIdentifier";
			this.tbCreditorIdentifier.Size = new System.Drawing.Size(375, 20);
			this.tbCreditorIdentifier.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(160, 13);
			this.label7.TabIndex = 45;
			this.label7.Text = "Gläubiger-Identifikationsnummer:";
			// 
			// SEPASettingDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(600, 279);
			this.Controls.Add(this.tbCreditorIdentifier);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.tbIBAN);
			this.Controls.Add(this.tbBIC);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.sequenceTypeComboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbReceiverName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbPayReason);
			this.Controls.Add(this.menuPayReason);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SEPASettingDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DTAUS-Einstellungen";
			this.panel1.ResumeLayout(false);
			this.menuPayReason.ResumeLayout(false);
			this.menuPayReason.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// The button's own DialogResult (Cancel) is applied before this handler runs, so callers
		/// end up seeing Abort.
		/// </summary>
		private void Cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Abort;

			Dispose();
		}

		/// <summary>
		/// Checks only that fields are empty, in the order BIC, pay reason, IBAN, receiver name;
		/// the first empty one shows an alert and nothing is saved. The creditor identifier is not
		/// checked here.
		/// </summary>
		private void Export_Click(object sender, EventArgs e)
		{
			if (tbBIC.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie eine BIC ein.");

				return;
			}

			if (tbPayReason.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie einen Text für den Verwendungszweck an.");

				return;
			}

			if (tbIBAN.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie eine IBAN an.");

				return;
			}

			if (tbReceiverName.Text.Length == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Bitte geben Sie eine Empfängernamen an.");

				return;
			}

			// save values

			DBAccess.Settings.SetString("invoicePayReason", tbPayReason.Text);
			DBAccess.Settings.SetString("invoiceReceiverName", tbReceiverName.Text);
			DBAccess.Settings.SetString("invoiceBlz", tbBIC.Text);
			DBAccess.Settings.SetString("invoiceKonto", tbIBAN.Text);
			DBAccess.Settings.SetString("invoiceRequestedCollectionDate", dateTimePicker1.Value.ToString("dd.MM.yyyy"));
			DBAccess.Settings.SetString("invoiceCreditorIdentifier", tbCreditorIdentifier.Text);

			// A fresh snapshot of the current field texts; later edits to the form do not reach
			// it.
			sepaExport = new SEPAExport()
			{
				BIC = tbBIC.Text,
				IBAN = tbIBAN.Text,
				PayReason = tbPayReason.Text,
				ReceiverName = tbReceiverName.Text,
				RequestedCollectionDate = dateTimePicker1.Value,
				CreditorIdentifier = tbCreditorIdentifier.Text
			};

			DialogResult = DialogResult.OK;

			Dispose();
		}		

		/// <summary>
		/// Inserts the token at the caret, or at the start of any selection without replacing it.
		/// For example, "Beitrag " with the caret at 8 becomes "Beitrag [VEREINSNR]". CreateExport
		/// replaces the token per invoice.
		/// </summary>
		private void VidToolStripMenuItem_Click(object sender, EventArgs e)
		{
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

	/// <summary>
	/// Plain holder for the export settings plus the method that writes the export from them.
	/// </summary>
	internal class SEPAExport
    {

		#region Private Felder

		private string sReceiverName;
		private string sBIC;
        private string sIBAN;
		private string sPayReason;
		private DateTime dtRequestedCollectionDate;
		private string sCreditorIdentifier;

		#endregion

		#region Properties

		public string ReceiverName
		{
            get { return sReceiverName; }
            set { sReceiverName = value; }
        }

		public string BIC
		{
			get { return sBIC; }
			set { sBIC = value; }
		}

		public string IBAN
        {
            get { return sIBAN; }
            set { sIBAN = value; }
        }

		public string PayReason
		{
			get { return sPayReason; }
			set { sPayReason = value; }
		}

        public DateTime RequestedCollectionDate
        {
            get { return dtRequestedCollectionDate; }
            set { dtRequestedCollectionDate = value; }
        }

		public string CreditorIdentifier
		{
			get { return sCreditorIdentifier; }
			set { sCreditorIdentifier = value; }
		}

		#endregion

		#region Konstruktoren

		public SEPAExport()
        {
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Returns 1 if every invoice became a transaction, and -1 if at least one club has no
        /// direct-debit payment method. It returns -2 if at least one debit had bad bank or mandate
        /// data, and -2 wins over -1 regardless of order. It returns -3 if the creditor IBAN or BIC
        /// is invalid or writing fails, and -4 if no transaction was created.
        /// </summary>
        public int CreateExport(List<Invoice> invoiceList, string sExportFileName)
        {                     	
			// delete old export file
			if (File.Exists(sExportFileName))
        	{
        		File.Delete(sExportFileName);
			}
			
			// open info log file
			string sInfoLogFileName = sExportFileName.Substring(0, sExportFileName.LastIndexOf(".")) + "-Protokoll.txt";
			
			if (File.Exists(sInfoLogFileName))
        	{
        		File.Delete(sInfoLogFileName);
			}
			
			// Opened in append mode, but the file was just deleted, so each run starts a fresh
			// log.
			StreamWriter sw = new StreamWriter(sInfoLogFileName, true);
			
			int iReturnValue = 1;
			// Numbering starts from the stored value; this method does not write the advanced
			// counter back.
			int invoiceNumber = DBAccess.Settings.GetInt("invoiceNumber");


			// create SEPA message info
			SepaMessageInfo messageInfo = SepaMessageInfo.Create(SepaWellKnownMessageInfos.SepaPain_008_001_2);
          
			// and create the Payment Initiation
			SepaDirectDebitPaymentInitiation paymentInitiation = (SepaDirectDebitPaymentInitiation)messageInfo.NewMessage();
			paymentInitiation.InitiatingParty.Name = sReceiverName;
            
			// create Payment Information
			SepaDirectDebitPaymentInformation paymentInfo = (SepaDirectDebitPaymentInformation)paymentInitiation.NewPaymentInformation();

			paymentInfo.Creditor.Name = sReceiverName;

			// set payment info iban
            if (SepaIBAN.IsValid(SepaIBAN.Capture(sIBAN)))
            {
                paymentInfo.CreditorAccountIBAN = new SepaIBAN(SepaIBAN.Capture(sIBAN));
            }
            else
            {
                MessageBox.Show("Die angegebene IBAN ist ungültig: " + sIBAN + ". Export wird abgebrochen.", "Ungültige IBAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                sw.Close();

                return -3;
            }

			// set payment info bic
            if (SepaBIC.IsValid(SepaBIC.Capture(sBIC)))
            {
                paymentInfo.CreditorAgentBIC = new SepaBIC(SepaBIC.Capture(sBIC));
            }
            else
            {
                MessageBox.Show("Der angegebene BIC ist ungültig: " + sBIC + ". Export wird abgebrochen.", "Ungültiger BIC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                sw.Close();

                return -3;
            }

            // general payment info
            paymentInfo.BatchBooking = SepaTriState.Unspecified;           
           	paymentInfo.LocalInstrumentCode = "CORE"; // CORE=Basislastschrift, B2B=Firmenlastschrift
            paymentInfo.SequenceType = "RCUR"; // FRST=Ersteinzug, RCUR=Wiederholung
			
            paymentInfo.RequestedCollectionDate = RequestedCollectionDate;

            paymentInfo.BatchBooking = SepaTriState.True;

			// add payment info to payment info list            	
			paymentInitiation.PaymentInformations.Add(paymentInfo);

			// add transactions to payment info

			string sInvoiceDate = System.DateTime.Now.Day.ToString("D2") + "." + System.DateTime.Now.Month.ToString("D2") + "." + System.DateTime.Now.Year.ToString().Substring(2, 2);

			foreach (Invoice invoice in invoiceList)
			{
				string sErrorMessage = "";

				// Every invoice gets a number, including those skipped below. For example, a start
				// of 100 and three invoices gives 100, 101 and 102.
				invoice.InvoiceID = invoiceNumber.ToString();
				invoiceNumber++;

				// Only clubs set to collection become transactions; the rest are logged as
				// warnings.
				if (invoice.Club.BankData.PaymentMethod == BankData.PaymentMethods.Einzug)
                {
					// create sepa transaction
					SepaDirectDebitTransactionInformation transaction = (SepaDirectDebitTransactionInformation)paymentInfo.NewTransactionInformation();

					// set creditor identifier
					transaction.CreditorSchemeIdentification = SepaCreditorID.Capture(CreditorIdentifier);

					// set debtor info
					transaction.Debtor.Name = SepaUtil.EnforceName(invoice.Club.Label);

					// set debtor account info
					if (SepaIBAN.IsValid(SepaIBAN.Capture(invoice.Club.BankData.Iban)))
                    {
						transaction.DebtorAccountIBAN = new SepaIBAN(SepaIBAN.Capture(invoice.Club.BankData.Iban));
					}
					else
                    {
						// Errors are collected rather than returned early, so the log line lists
						// every problem of the club.
						sErrorMessage += "Ungültige IBAN " + invoice.Club.BankData.Iban + " ";
					}

					if (SepaBIC.IsValid(SepaBIC.Capture(invoice.Club.BankData.Bic)))
                    {
						transaction.DebtorAgentBIC = new SepaBIC(SepaBIC.Capture(invoice.Club.BankData.Bic));
					}
					else
                    {
						sErrorMessage += "Ungültiger BIC " + invoice.Club.BankData.Bic + " ";
					}	

					// mandate info
					transaction.MandateIdentification = SepaUtil.EnforceIdentification(invoice.Club.BankData.MandateIdentification);

					// An empty signature date, one not in dd.MM.yyyy form, or one with a year of
					// 1960 or earlier each count as invalid. For example, "01.01.1900" parses but
					// is rejected.
					if (string.IsNullOrEmpty(invoice.Club.BankData.MandateDateOfSignature))
                    {
						sErrorMessage += "Ungültige Mandatsgültigkeit " + invoice.Club.BankData.MandateDateOfSignature + " ";
					}
					else
                    {
						DateTime result;

						if (DateTime.TryParseExact(invoice.Club.BankData.MandateDateOfSignature, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                        {
							// check if not default save year
							if (result.Year > 1960)
                            {
								transaction.MandateDateOfSignature = result;
							}
							else
							{
								sErrorMessage += "Ungültige Mandatsgültigkeit " + invoice.Club.BankData.MandateDateOfSignature + " ";
							}
						}
						else
                        {
							sErrorMessage += "Ungültige Mandatsgültigkeit " + invoice.Club.BankData.MandateDateOfSignature + " ";
						}
					}

					// set remittance info and amount
					string payReason = sPayReason;

					// For example, "Beitrag [VEREINSNR]/[NUMMER]" with VID 42 and invoice ID "101"
					// becomes "Beitrag 42/101".
					payReason = payReason.Replace("[VEREINSNR]", invoice.Club.VID.ToString());
					payReason = payReason.Replace("[DATUM]", sInvoiceDate);
					payReason = payReason.Replace("[NUMMER]", invoice.InvoiceID);

					transaction.RemittanceInformation = SepaUtil.EnforceCharset(payReason, '.');
					transaction.Amount = invoice.Sum();
					// The end-to-end reference reuses the mandate identification, so debits under
					// one mandate share it.
					transaction.EndToEndId = transaction.MandateIdentification;

					// add transaction into payment info if it is valid
					if (sErrorMessage.Length == 0)
					{
						paymentInfo.TransactionInformations.Add(transaction);
						sw.WriteLine("[INFO   ] " + invoice.Club.VID + " " + invoice.Club.Label + ": Einzug über " + transaction.Amount.ToString("F2") + "€ erstellt.");
					}
					else
					{
						sw.WriteLine("[FEHLER ] " + invoice.Club.VID + " " + invoice.Club.Label + ": " + sErrorMessage);
						// Set unconditionally, while the warning branch lowers the value only to
						// -1 and never raises it, so -2 survives later warnings.
						iReturnValue = -2;
					}
				}
				else
				{
					sw.WriteLine("[WARNUNG] " + invoice.Club.VID + " " + invoice.Club.Label + ": Kein Bankeinzug für diesen Verein festgelegt.");

					if (iReturnValue >= -1)
					{
						iReturnValue = -1;
					}
				}
			}
			
			// The count and control sum come from paymentInitiation and so cover only the
			// transactions actually added.
			sw.WriteLine("[INFO   ] " + paymentInitiation.NumberOfTransactions + " Transaktionen erstellt, Summe: " + paymentInitiation.ControlSum.ToString("F2") + "€");
			sw.Flush();
			sw.Close();

			// The log is already closed here. The old export file was deleted earlier, so no XML
			// is left after this return.
			if (paymentInitiation.NumberOfTransactions == 0)
			{
				return -4;
			}
			
			try 
			{
				SepaDocument document = new SepaDocument(messageInfo, paymentInitiation);
		
				document.WriteDocument(sExportFileName);

				string docContents = File.ReadAllText(sExportFileName);

				// The written file is read back and every "pain.008.003.02" is replaced with
				// "pain.008.001.02", the message type chosen when messageInfo was created.
				docContents = docContents.Replace("pain.008.003.02", "pain.008.001.02");

				File.WriteAllText(sExportFileName, docContents);
			}
			catch (Exception ex)
			{
				// The log has already been written at this point, so it may list transactions that
				// never reached a file.
				MessageBox.Show("Export konnte nicht erstellt werden. Unbehandelte Ausnahme ist beim Schreiben des Exports aufgetreten!\r\n" + ex.Message, "Unbehandelte Ausnahme", MessageBoxButtons.OK, MessageBoxIcon.Error);
		
                return -3;
			}

			// Reached only after a successful write, carrying 1, -1 or -2 from the loop.
			return iReturnValue;
		}

        #endregion

    }
}
