/*
 * Lets the user enter an extra invoice line (label, amount and count) and stores it either once as
 * a global booking or for each chosen club. The constructor fills the club checklist from
 * DB_Clubs. When allClubs is set, it ticks and locks the list; in change mode, it pre-fills the
 * text boxes from the given booking and locks the list. Add_Click checks count and amount, then
 * picks one of four DB_Invoices calls from the allClubs and change-mode flags before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.accounting;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
    public class AddDialog : Form
	{
		private Label label1;
		private TextBox tbBezeichnung;
		private Label label2;
		private TextBox tbBetrag;
		private Panel panel1;
		private readonly System.ComponentModel.Container components = null;
		private Button btAdd;
		private Button btCancel;
		private Label label3;
		private Label label4;
		private TextBox tbAnzahl;
		private CheckedListBox clbClubs;
		private Label label5;

		private readonly bool allClubs;
		/// <summary>
		/// True only when a booking to edit was passed; changeBooking then holds it and supplies
		/// the ids kept on update.
		/// </summary>
		private readonly bool bChangeMode;
		private readonly InvoiceBooking changeBooking;

		public AddDialog(bool allClubs, InvoiceBooking changeBooking)
		{
			this.allClubs = allClubs;
			if(changeBooking != null)
			{
				bChangeMode = true;
				this.changeBooking = changeBooking;
			}

			InitializeComponent();
			btAdd.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			panel1.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			Icon = Icon.FromHandle(Resources.money.GetHicon());
			
			foreach (Club c in DB_Clubs.GetAllClubsAsObject())
				clbClubs.Items.Add(c.VID_LabelString, false);

			// In all-clubs mode every entry is ticked and the list is disabled, so the selection
			// cannot be narrowed.
			if(allClubs) 
			{
				for(int i = 0; i < clbClubs.Items.Count; i++) 
					clbClubs.SetItemChecked(i, true);

				//changes
				clbClubs.Enabled = false;
				clbClubs.BackColor = Color.Gainsboro;
			}
			if(bChangeMode) 
			{
				tbAnzahl.Text = changeBooking.Count.ToString();
				tbBetrag.Text = changeBooking.Value.ToString();
				tbBezeichnung.Text = changeBooking.Label;
				// An edit keeps the booking's original club, since Add_Click copies VID from
				// changeBooking.
				clbClubs.Enabled = false;
			}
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
			this.label1 = new System.Windows.Forms.Label();
			this.tbBezeichnung = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbBetrag = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btAdd = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbAnzahl = new System.Windows.Forms.TextBox();
			this.clbClubs = new System.Windows.Forms.CheckedListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bezeichnung:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBezeichnung
			// 
			this.tbBezeichnung.Location = new System.Drawing.Point(93, 14);
			this.tbBezeichnung.Name = "tbBezeichnung";
			this.tbBezeichnung.Size = new System.Drawing.Size(234, 20);
			this.tbBezeichnung.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Betrag:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBetrag
			// 
			this.tbBetrag.Location = new System.Drawing.Point(93, 42);
			this.tbBetrag.Name = "tbBetrag";
			this.tbBetrag.Size = new System.Drawing.Size(67, 20);
			this.tbBetrag.TabIndex = 3;
			this.tbBetrag.Text = "0,00";
			this.tbBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.panel1.Controls.Add(this.btAdd);
			this.panel1.Controls.Add(this.btCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 218);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(339, 35);
			this.panel1.TabIndex = 4;
			// 
			// btAdd
			// 
			this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAdd.Location = new System.Drawing.Point(121, 8);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(100, 21);
			this.btAdd.TabIndex = 1;
			this.btAdd.Text = "Übernehmen";
			this.btAdd.Click += new System.EventHandler(this.Add_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCancel.Location = new System.Drawing.Point(231, 8);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(100, 21);
			this.btCancel.TabIndex = 0;
			this.btCancel.Text = "Abbrechen";
			this.btCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(167, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "€";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Anzahl:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbAnzahl
			// 
			this.tbAnzahl.Location = new System.Drawing.Point(93, 69);
			this.tbAnzahl.Name = "tbAnzahl";
			this.tbAnzahl.Size = new System.Drawing.Size(67, 20);
			this.tbAnzahl.TabIndex = 7;
			this.tbAnzahl.Text = "1";
			this.tbAnzahl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// clbClubs
			// 
			this.clbClubs.CheckOnClick = true;
			this.clbClubs.Location = new System.Drawing.Point(93, 97);
			this.clbClubs.Name = "clbClubs";
			this.clbClubs.Size = new System.Drawing.Size(234, 94);
			this.clbClubs.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(81, 20);
			this.label5.TabIndex = 9;
			this.label5.Text = "Für Verein(e):";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AddDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(339, 253);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.clbClubs);
			this.Controls.Add(this.tbAnzahl);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tbBetrag);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbBezeichnung);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Zusätzliche Rechnungsposten";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Cancel_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		private void Add_Click(object sender, EventArgs e)
		{
			InvoiceBooking b = new InvoiceBooking();
			try
			{
				b.Count = int.Parse(tbAnzahl.Text);
				// Zero or negative counts throw into the same catch as non-numeric text, so "0"
				// and "abc" both show the count alert and leave the dialog open.
				if(b.Count <= 0)
					throw new Exception();
			}
			catch
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert("Die Eingabe der Anzahl muß eine Zahl sein, die 1 oder höher ist!");
				return;
			}

			try
			{
				b.Value = decimal.Parse(tbBetrag.Text);
			} 
			catch
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert("Die Eingabe des Betrags muß das Format \"0,00\" haben!\n(beliebig viele Zahlen vor dem Komma, zwei Zahlen nach dem Komma)");
				return;
			}
			
			b.Label = tbBezeichnung.Text;
			if(allClubs)
			{
				if(bChangeMode) 
				{
					b.InvId = changeBooking.InvId;
					DB_Invoices.UpdateGlobalBooking(b);
				}
				else
					DB_Invoices.SetGlobalBooking(b);
			} 
			else 
			{
				if(bChangeMode)
				{
					b.VID = changeBooking.VID;
					b.InvId = changeBooking.InvId;
					DB_Invoices.UpdateBooking(b);
				}
				else
				{
					// One booking object is reused: each checked club overwrites ClubLabel before
					// its own SetBooking call. With no club ticked no call is made, but the dialog
					// still closes.
					foreach(object obj in clbClubs.CheckedItems)
					{
						b.ClubLabel = obj.ToString();
						DB_Invoices.SetBooking(b);
					}
				}
			}
			Close();
		}
	}
}
